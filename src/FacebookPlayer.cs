/*
 * Holds one ranked person's id, name, score and photo, filled in step by step by the handler's
 * picture and score requests.
 */
using UnityEngine;

public class FacebookPlayer
{
    private string playerId;
    private string playerName;
    /// <summary>
    /// Kept as text, either as received from the score response or as "0"; the handler parses it as
    /// an integer when sorting.
    /// </summary>
    private string playerScore;
    private Sprite playerPhoto;

    public FacebookPlayer(string playerId, string playerName)
    {
        this.playerId = playerId;
        this.playerName = playerName;
    }

    public string getId() {
        return playerId;
    }

    public string getPlayerName()
    {
        return playerName;
    }

    public string getPlayerScore()
    {
        return playerScore;
    }

    public Sprite getPlayerPhoto()
    {
        return playerPhoto;
    }

    public void setPlayerName(string playerName)
    {
        this.playerName = playerName;
    }

    public void setPlayerScore(string playerScore)
    {
        this.playerScore = playerScore;
    }

    public void setPlayerPhoto(Sprite playerPhoto)
    {
        this.playerPhoto = playerPhoto;
    }
}
