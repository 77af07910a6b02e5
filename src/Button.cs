/*
 * Provides a public method that closes the running application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    public void quit()
    {
        Application.Quit();
    }
}
