/*
 * Scene names passed to Application.LoadLevel, e.g. catCustomization and settings from the main
 * menu; the fields are static but not readonly, so any code can change them.
 */
using UnityEngine;

public static class SceneManager {
    public static string splashScreen = "Splashscreen";
    public static string secondSplashScreen = "SecondSplashscreen";
    public static string mainMenu = "MainMenu";
    public static string loading = "Loading";
    public static string catCustomization = "CatCustomization";
    public static string chooseLevel3D = "ChooseLevel3D";
    public static string chooseLevel = "ChooseLevel";
    public static string settings = "Settings";
}
