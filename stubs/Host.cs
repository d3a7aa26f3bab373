// The host side of the engine stand-in (not Unity API): runs frames the way Unity's player loop would, holds the
// pressed buttons and keys and the outside data of the service stand-ins, and resets everything between runs.
using System;
using System.Collections.Generic;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Host
{
    public const float Step = 0.02f;

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    internal static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
    internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
    internal static readonly List<UnityEngine.Object> pendingDestroy = new List<UnityEngine.Object>();
    /// <summary>Answers of the service stand-ins, handed over after the frame's Updates.</summary>
    internal static readonly Queue<Action> replies = new Queue<Action>();
    internal static int frameCount;
    static float fixedTime;
    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    /// <summary>Buttons ("Fire1") and keys (KeyCode names) held down.</summary>
    public static readonly HashSet<string> pressed = new HashSet<string>();
    /// <summary>What a shown ad ends with.</summary>
    public static ShowResult adResult = ShowResult.Finished;
    /// <summary>Store prices by product id.</summary>
    public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
    /// <summary>The store answers unpaid; only a test sets this to make the next purchase pay.</summary>
    public static bool nextPurchasePays;
    public static readonly List<FacebookAccount> facebookAccounts = new List<FacebookAccount>();
    /// <summary>The account a Facebook login signs in as; null refuses the login.</summary>
    public static string facebookLogin;
    /// <summary>Shares and app requests sent to Facebook, and URLs opened.</summary>
    public static readonly List<string> sent = new List<string>();

    public static void Reset()
    {
        foreach (var g in objects) Mark(g);
        objects.Clear();
        behaviours.Clear();
        bodies.Clear();
        coroutines.Clear();
        pendingDestroy.Clear();
        replies.Clear();
        pressed.Clear();
        prices.Clear();
        facebookAccounts.Clear();
        sent.Clear();
        frameCount = 0;
        fixedTime = 0f;
        Time.time = Time.realtimeSinceStartup = 0f;
        Time.timeScale = 1f;
        adResult = ShowResult.Finished;
        nextPurchasePays = false;
        facebookLogin = null;
        PlayerPrefs.Use(null);
        Advertisement.initialized = Advertisement.isShowing = false;
        FB.Reset();
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Frame();
    }

    /// <summary>Pending Starts, fixed steps (FixedUpdate, then physics), Update, service answers, coroutines, pending Destroys.</summary>
    public static void Frame()
    {
        frameCount++;
        Time.realtimeSinceStartup += Step;
        Time.deltaTime = Step * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var b in Live(false))
        {
            b.started = true;
            Send(b, "Start");
        }
        for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
        {
            foreach (var b in Live(true)) Send(b, "FixedUpdate");
            foreach (var body in bodies.ToArray())
            {
                if (body.isKinematic || !body.gameObject.activeInHierarchy) continue;
                body.velocity += Physics2D.gravity * body.gravityScale * Time.fixedDeltaTime;
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            }
        }
        foreach (var b in Live(true)) Send(b, "Update");
        while (replies.Count > 0) replies.Dequeue()();
        foreach (var c in coroutines.ToArray()) if (c.Ready) c.Step();
        coroutines.RemoveAll(c => c.stopped);
        foreach (var o in pendingDestroy.ToArray()) Kill(o);
        pendingDestroy.Clear();
        behaviours.RemoveAll(b => b.destroyed);
        bodies.RemoveAll(b => b.destroyed);
        objects.RemoveAll(g => g.destroyed);
    }

    static IEnumerable<MonoBehaviour> Live(bool started)
    {
        foreach (var b in behaviours.ToArray()) if (b.isOn && b.enabled && b.started == started) yield return b;
    }

    /// <summary>The active components of a type, in creation order.</summary>
    public static List<T> FindAll<T>()
    {
        var found = new List<T>();
        foreach (var g in objects)
        {
            if (!g.activeInHierarchy) continue;
            foreach (var c in g.components) if (c is T t) found.Add(t);
        }
        return found;
    }

    /// <summary>The first active object of that name.</summary>
    public static GameObject Find(string name)
    {
        return objects.Find(g => g.name == name && g.activeInHierarchy);
    }

    static void Send(MonoBehaviour b, string message)
    {
        var key = (b.GetType(), message);
        if (!messages.TryGetValue(key, out var method))
        {
            messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }
        if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    /// <summary>Sends Awake / OnEnable or OnDisable to the scripts of a hierarchy whose active state changed.</summary>
    internal static void Refresh(GameObject root)
    {
        var all = new List<GameObject>();
        Gather(root, all);
        all.Sort((a, b) => a.id.CompareTo(b.id));
        foreach (var g in all)
        {
            foreach (var c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                if (g.activeInHierarchy && !b.isOn)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    if (!g.activeInHierarchy || b.isOn) continue;
                    b.isOn = true;
                    Send(b, "OnEnable");
                }
                else if (!g.activeInHierarchy && b.isOn)
                {
                    b.isOn = false;
                    foreach (var co in coroutines) if (co.owner == b) co.stopped = true;
                    Send(b, "OnDisable");
                }
            }
        }
    }

    static void Gather(GameObject g, List<GameObject> all)
    {
        all.Add(g);
        foreach (var child in g.transform.children) Gather(child.gameObject, all);
    }

    /// <summary>Prints what a service stand-in sent out and records it.</summary>
    internal static void Record(string what)
    {
        Console.WriteLine(what);
        sent.Add(what);
    }

    static void Kill(UnityEngine.Object o)
    {
        if (!(o is GameObject g) || !g) return;
        g.destroyed = true;
        Refresh(g);
        var parent = g.transform.parentTransform;
        if (!ReferenceEquals(parent, null)) parent.children.Remove(g.transform);
        Mark(g);
    }

    static void Mark(GameObject g)
    {
        g.destroyed = true;
        foreach (var c in g.components) c.destroyed = true;
        foreach (var child in g.transform.children) Mark(child.gameObject);
    }
}
