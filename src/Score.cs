/*
 * Keeps the running score shared by the targets. kasan adds points and refreshes the text unless
 * scoreBool is set, and getPoint hands the total to the save code.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
      public Text uiText; // インスペクターからテキストオブジェクトを割り当てる
      public int point;
      public bool scoreBool;

    void Start()
    {
         uiText.text = point.ToString() ;
    }
     void Update()
    {
        
    }

    public void kasan(int num)
    {
      if(scoreBool == false) 
      {
       
        point += num;
       
         uiText.text = point.ToString();
      }
        

    }

    public int getPoint()
    {
        return  point;
    }
}
