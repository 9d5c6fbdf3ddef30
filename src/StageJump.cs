/*
 * Loads the scene named in the inspector when jump is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StageJump : MonoBehaviour
{
    [SerializeField]
    private string sceneName; // インスペクターからシーン名を設定
    
   public void jump() 
    {
       SceneManager.LoadScene(sceneName); 
    }
}
