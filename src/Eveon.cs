/*
 * Keeps a button disabled from Start until EnableButton is called, which OverSerihu does when its
 * serihu counter is at 7.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Eveon : MonoBehaviour
{
    public Button targetButton; // ボタンの参照
     void Start()
    {
        targetButton.interactable = false;
    }
    public void EnableButton()
    {
        targetButton.interactable = true; // ボタンを有効にする
    }

    void Update()
    {
        
    }
}
