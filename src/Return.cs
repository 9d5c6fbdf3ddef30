/*
 * Returns to the Select scene when the Space key is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Return : MonoBehaviour
{
    void Update()
    {
        // スペースキーが押されたときにイベントを実行
        if (Input.GetKeyDown(KeyCode.Space))
        {
            LoadSelectScene();
        }
    }

    /// <summary>
    /// Reloads whichever scene is active by looking up its name.
    /// </summary>
    void ReloadCurrentScene()
    {
        // 現在のシーンを再読み込み
        string currentScene = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(currentScene);
    }

    void LoadSelectScene()
    {
        // "Select"という名前のシーンを読み込む
        SceneManager.LoadScene("Select");
    }
}
