/*
 * Drives the game's social screen through the Facebook SDK. It initializes the SDK, logs the user
 * in with friend-read permission and switches between the logged-in and logged-out panels. Once
 * logged in, ShowUI sends Graph API requests for the user's picture, first name, friend list and
 * score. Each person found becomes a FacebookPlayer whose picture and then score are fetched in a
 * chain; the player is then added to the shared static list and the friend panel is redrawn,
 * sorted by score. Login also compares the stored local high score with the remote one and posts
 * the local value when it is higher.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using System.Collections.Generic;
using Facebook.MiniJSON;
using System;
using UnityEngine.UI;

public class FacebookHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the live handler through the instance property.
    /// </summary>
    private static FacebookHandler _instance; 
    public GameObject LoggedInUI;
    public GameObject NotLoggedUI;
    public GameObject Friend;
    public GameObject LoginButton;
    public GameObject FriendsList;
    public Text playerScore;
    public Image playerPicture;
    public Text playerName;

    private static readonly List<string> readPermissions = new List<string> { "user_friends" };
    private static readonly List<string> publishPermissions = new List<string> { "publish_actions" };

    /// <summary>
    /// Static, so it is shared across handler instances. ShowUI clears it on each logged-in
    /// refresh, and loadScore appends to it as score responses arrive.
    /// </summary>
    private static List<FacebookPlayer> playersList = new List<FacebookPlayer>();

    private string myName;
    private string myId;
    public static FacebookHandler instance
    {
        get
        {
            return _instance;
        }
    }


    public enum ShareDialogMode
    {
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED,
    }


    /// <summary>
    /// Records the singleton. If the SDK is not yet initialized it starts initialization, and
    /// InitCallback shows the UI; otherwise it activates the app and shows the UI right away.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback);
        }
        else
        {
            FB.ActivateApp();
            ShowUI();
        }
    }

    private void InitCallback()
    {
        FB.ActivateApp();
        if (FB.IsLoggedIn)
            Debug.Log("Already logged in");
        ShowUI();
    }

    public void Login()
    {
        if (!FB.IsLoggedIn)
        {
            FB.LogInWithReadPermissions(readPermissions, LoginCallBack);
            LoginButton.SetActive(false);
        }
        else
        {
            ShowUI();
        }            
        
    }

    /// <summary>
    /// Hides the given object when already logged in; otherwise it starts the login flow, which
    /// hides LoginButton itself.
    /// </summary>
    public void CheckLogin(GameObject lB)
    {
        if (!FB.IsLoggedIn)
            Login();
        else
            lB.SetActive(false);

    }
    private void LoginCallBack(ILoginResult result)
    {
        // Captured by the score delegate below; it stays 0 when the response carries no score.
        int myScore = 0;
        if (result.Error == null && FB.IsLoggedIn)
        {
            Debug.Log("FB logged in!!!");
            FB.API("/me/score", HttpMethod.GET,  delegate (IGraphResult resultScore)
            {
                // Responses of 20 characters or fewer are treated as having no score. When several
                // entries come back, the last one wins.
                if (resultScore.RawResult.Length > 20) 
                {
                    IDictionary<string, object> rez = resultScore.ResultDictionary;
                    List<object> rezList = (List<object>)rez["data"];

                    foreach (object rezItem in rezList) 
                    {
                        Dictionary<string, object> dictionary = (Dictionary<string, object>)rezItem;
                        myScore = int.Parse(dictionary["score"].ToString());
                    }
                }
                // Keeps the higher value on both sides: with remote 40 and local 55, the 55 is
                // posted; with remote 70 and local 55, the local key becomes 70.
                if (myScore < PlayerPrefs.GetInt("HighScores", 0))
                {
                    SubmitScore(PlayerPrefs.GetInt("HighScores", 0));
                }
                else
                {
                    PlayerPrefs.SetInt("HighScores", myScore);
                    PlayerPrefs.Save();
                }

            });
        }
        else
        {
            Debug.Log("Error" + result.Error);
        }

        // Runs at once on both success and failure, without waiting for the score request above.
        ShowUI();
    }

    public void ShowUI()
    {
        if (FB.IsLoggedIn) 
        {
            // Cleared before the requests below refill it, so repeated calls do not duplicate
            // rows.
            playersList.Clear();
            LoginButton.SetActive(false);
            LoggedInUI.SetActive(true);
            NotLoggedUI.SetActive(false);
            FB.API("me/picture?width=100&height=100", HttpMethod.GET, PictureCallBack);
            FB.API("me?fields=first_name", HttpMethod.GET, NameCallBack);
            FB.API("me/friends", HttpMethod.GET, FriendCallBack);
            QuerryMyScore();
        }
        else
        {
            LoginButton.SetActive(true);
            LoggedInUI.SetActive(false);
            NotLoggedUI.SetActive(true);
        }
           
    }
    private void PictureCallBack(IGraphResult result)
    {
        Texture2D picture = result.Texture;
        // Cuts a 100x100 region from the texture with a centered pivot, matching the size asked
        // for in the request.
        playerPicture.sprite = Sprite.Create(picture,new Rect(0,0,100,100), new Vector2(.5f,.5f));
    }

    private void NameCallBack(IGraphResult result)
    {
        IDictionary<string,object> dictionary = result.ResultDictionary;
        playerName.text = "Hello " + dictionary["first_name"];
        myName = dictionary["first_name"].ToString();
        myId = AccessToken.CurrentAccessToken.UserId.ToString();
        // Adds the user to the ranking beside the friends, keyed by the access token's user id.
        CreateFriend(myId, myName);

    }
    private void FriendCallBack(IGraphResult result) 
    {
        IDictionary<string, object> rez = result.ResultDictionary;
        List<object> rezList = (List<object>)rez["data"];

        foreach (object rezItem in rezList) 
        {
            Dictionary<string, object> dictionary = (Dictionary<string, object>)rezItem;
            CreateFriend(dictionary["id"].ToString(), dictionary["name"].ToString()); 
        }
        Debug.Log("FriendCallback");
    }
    public void LogOut()
    {
        FB.LogOut();
        ShowUI();
    }

    public void Share() 
    {
        FB.ShareLink(
            new Uri("http://studio.example/"),
            "Download this game",
            "CyroNia-Steam Rush: Robots",
            new Uri("http://studio.example/images/logo2.png")
            );
    }

    public void Invite() 
    {
        FB.AppRequest(
            message: "Ktulhu ya",
            title: "Check this game!"
            );
    }

    /// <summary>
    /// Starts the per-player chain: picture, then score, then list insert and redraw.
    /// </summary>
    private void CreateFriend(string id, string name) 
    {
         FacebookPlayer player = new FacebookPlayer(id, name);
        loadPicture(player);

    }

    private void loadPicture(FacebookPlayer player) 
    {
        FB.API(player.getId()+"/picture?width=100&height=100", HttpMethod.GET, delegate (IGraphResult result)
        {
            player.setPlayerPhoto(Sprite.Create(result.Texture, new Rect(0, 0, 100, 100), new Vector2(.5f, .5f)));
            loadScore(player);
        });
    }

    private void loadScore(FacebookPlayer player) {
        FB.API(player.getId() + "/score", HttpMethod.GET, delegate (IGraphResult result)
        {
            // Uses the same 20-character threshold as the user's own score, but only the first
            // data entry is read; a short response gives the score "0".
            if (result.RawResult.Length > 20)
            {
                IDictionary<string, object> rez = result.ResultDictionary;
                List<object> rezList = (List<object>)rez["data"];

                Dictionary<string, object> dictionary = (Dictionary<string, object>)rezList[0];
                player.setPlayerScore(dictionary["score"].ToString());
            }
            else
                player.setPlayerScore("0");
            // Each finished player triggers a full redraw, so the panel gains one row per
            // completed response.
            playersList.Add(player);
            drawFriends();
        });
    }

    private void drawFriends()
    {
        Transform panel = FriendsList.transform;
        // Removes the old rows before rebuilding from the whole list.
        foreach (Transform child in panel.transform)
            Destroy(child.gameObject);

        // Scores must parse as integers. The ascending sort followed by Reverse puts the highest
        // first, so 5, 12, 0 becomes 12, 5, 0.
        playersList.Sort(delegate (FacebookPlayer x, FacebookPlayer y)
        {
            return int.Parse(x.getPlayerScore()).CompareTo(int.Parse(y.getPlayerScore()));
        });
        playersList.Reverse();

        foreach (FacebookPlayer player in playersList)
        {
            GameObject newFriend = Instantiate(Friend);
            newFriend.transform.SetParent(panel);
            // Resets the scale after reparenting so the row keeps its prefab size.
            newFriend.GetComponent<RectTransform>().transform.localScale = Vector3.one;
            // The Friend prefab needs at least two Text children, name first and score second, and
            // an Image on its first child for the photo.
            Text[] texts = newFriend.GetComponentsInChildren<Text>();
            Text Name = texts[0];
            Text Score = texts[1];

            Name.text = player.getPlayerName();
            Score.text = player.getPlayerScore();
            newFriend.transform.GetChild(0).GetComponent<Image>().sprite = player.getPlayerPhoto();
        }

    }

    public void QuerryMyScore() {

        // Shows the user's score in playerScore, using the same 20-character threshold and
        // last-entry-wins rule as LoginCallBack.
        FB.API("/me/score", HttpMethod.GET, delegate (IGraphResult result)
        {
            Debug.Log(result);
            if (result.RawResult.Length > 20)
            {
                IDictionary<string, object> rez = result.ResultDictionary;
                List<object> rezList = (List<object>)rez["data"];


                foreach (object rezItem in rezList)
                {
                    Dictionary<string, object> dictionary = (Dictionary<string, object>)rezItem;
                    playerScore.text = dictionary["score"].ToString();
                }
            }
            else
                playerScore.text = "0";
        });
    }

    public static bool HavePublishActions
    {
        get
        {
            // True only when logged in and the current token's permission list includes
            // publish_actions.
            return FB.IsLoggedIn && (AccessToken.CurrentAccessToken.Permissions as List<string>).Contains("publish_actions");
        }
        private set
        {

        }
    }

    public static void SubmitScore(int highScore)
    {
        // Asks for publish permission when it is missing, but the POST below is sent right away,
        // without waiting for that login to finish.
        if (!HavePublishActions)
        {
            FB.LogInWithPublishPermissions(publishPermissions);
        }

        FB.API("me/scores?score=" + highScore, HttpMethod.POST);
    }


   }
