// Plays the engine's part: builds the store scene, sends Start, then takes each argument "x,y" as one
// frame with the mouse button released at that point. Everything printed comes from the scripts.
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
    static readonly List<GameObject> scene = new List<GameObject>();

    static void Main(string[] args)
    {
        Start();
        foreach (var tap in args)
            Frame(tap);
    }

    public static Store_Integer Start()
    {
        scene.Clear();
        Add<AndroidInApps>();
        Add<MenuGUI_FT>().IamIn = "store";
        var store = Add<Store_Integer>();
        store.Btn_Buy_NoAds = Button(0);
        store.Btn_Buy_UnLckAllLevels = Button(100);
        store.Btn_Buy_UnLckLvlnTrucks = Button(200);
        foreach (var gameObject in scene)
            gameObject.SendMessage("Start");
        return store;
    }

    // A scene object holding one script.
    static T Add<T>() where T : Component, new()
    {
        var gameObject = new GameObject();
        scene.Add(gameObject);
        return gameObject.AddComponent<T>();
    }

    // A 100 x 50 button at the left edge, y pixels from the bottom.
    static GUITexture Button(float y)
    {
        var button = new GameObject().AddComponent<GUITexture>();
        button.pixelInset = new Rect(0, y, 100, 50);
        return button;
    }

    public static void Frame(string tap)
    {
        var xy = tap.Split(',');
        Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
        Input.releasedButton = 0;
        foreach (var gameObject in scene)
            gameObject.SendMessage("Update");
    }
}
