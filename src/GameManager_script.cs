/*
 * Handles the menu and restart through static flags that outlive scene loads. The first Jump press
 * hides the main menu, and a Jump press after gameOver has been set clears both flags and reloads
 * MainGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager_script : MonoBehaviour
{
    public GameObject mainMenuPanel;
    public GameObject gameOverPanel;

    public static bool startGame = false;
    public static bool gameOver = false;

    void Update()
    {
        if (Input.GetButtonDown("Jump") && startGame == false)
        {
            startGame = true;
            mainMenuPanel.SetActive(false);
        }

        if (Input.GetButtonDown("Jump") && gameOver == true)
        {
            startGame = false;
            gameOver = false;
            
            SceneManager.LoadScene("MainGame");
        }
    }
}
