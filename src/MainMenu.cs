/*
 * Keeps the menu object in a static field at Awake, so any code can hide it without a reference.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    static GameObject mainMenu;

    void Awake ()
    {
        mainMenu = gameObject;
    }

    public static void HideMainMenu ()
    {
        mainMenu.SetActive(false);
    }
}
