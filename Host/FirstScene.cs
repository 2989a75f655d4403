// The first scene as the engine loads it: the objects it holds, created on the engine stand-in.
using UnityEngine;

public static class FirstScene
{
    // "Main" carries the game's entry behaviour (GameObject.Find("Main") sends it OnQuitGame/OnQuitGameNow).
    // "GUI" is the UI manager's object (GameUIManager.CreateInstance finds it by name) holding the UI root and
    // its camera (GameUIManager.Init, InitUICamera: "GUI/UI Root/Camera") and the windows the scene keeps
    // (GameUIManager.SetExistWindow: load_scene_panel, main_mask).
    public static GameObject Load()
    {
        GameObject gui = new GameObject("GUI");
        GameObject root = new GameObject("UI Root");
        root.transform.parent = gui.transform;
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject("Camera");
        camera.transform.parent = root.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        new GameObject("load_scene_panel").transform.parent = gui.transform;
        new GameObject("main_mask").transform.parent = gui.transform;

        GameObject main = new GameObject("Main");
        main.AddComponent<xyjClientProxy>();
        return main;
    }
}
