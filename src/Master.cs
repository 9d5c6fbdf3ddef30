/*
 * Referees the stage. It polls each frame for remaining Brick-tagged objects and, once none are
 * left, makes both side targets and the heart solid. It also stores reported star values in the
 * Number slots. When those slots match, it triggers the side targets and the heart shake, or,
 * through checkHighStars, buttonStar2 on all six stars as well.
 */
using UnityEngine;


public class Master : MonoBehaviour
{
    
    // 受け取ったステータスを保持する配列
    public int[] Number = new int[9];
    public Star star1;
    public Star star2;
    public Star star3;
    public Star star4;
    public Star star5;
    public Star star6;
     public Heart heart;
    private bool allClear = false;

    public anime animeR;
    public anime animeL;

    
    public int score;
    private void Start() {
       
    }
    void Update()
    {
      // Tagが「Brick」のオブジェクトをすべて取得
    GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag("Brick");

    // 数が0であるかを確認
      if (objectsWithTag.Length == 0 && allClear == false)
        {
            allClear = true;
            // animeR may be unassigned here, but animeL and heart must be set.
            if(animeR != null)
            {
             animeR.opStart();
            }
            animeL.opStart();
            heart.heartStart();
         Debug.Log("オール破壊");
        }


    }

     public void recordStar(int myNumber, int starNumber)
    {
      // Stores a value without running any match check.
      Number[myNumber] = starNumber;
    }
    public void checkStars(int myNumber, int starNumber)
    {

          
         Debug.Log($"{myNumber}&{starNumber}");
        // 渡された数値に基づいて処理を実行
        Number[myNumber] = starNumber;

         // If all of slots 0–5 match, both sides and the heart react. Otherwise 0–2 matching fires
         // the sides only when myNumber is 0–2, and 3–5 matching shakes the heart only when
         // myNumber is 3–5.
         Debug.Log("Number: " + string.Join(", ", Number));

       
        // 3色が揃ったか、もう1つが揃ったかで条件分岐
        if (Number[0] == Number[1] && Number[1] == Number[2]  && Number[0] == Number[3] && Number[0] == Number[4] && Number[0] == Number[5])
        {
          animeR.SetBoolTrue() ; 
          animeL.SetBoolTrue();
             heart.StartShaking2();
        }
        else if (Number[0] == Number[1] && Number[1] == Number[2] && (myNumber >= 0 && myNumber <= 2))
        {
          animeR.SetBoolTrue() ; 
          animeL.SetBoolTrue();
           
        }
        else if (Number[3] == Number[4] && Number[4] == Number[5] && (myNumber >= 3 && myNumber <= 5)) 
        {
          heart.StartShaking2();
        }
    }

    public void checkHighStars(int myNumber, int starNumber)
    {

          
         Debug.Log($"{myNumber}&{starNumber}");
        // 渡された数値に基づいて処理を実行
        Number[myNumber] = starNumber;

         Debug.Log("Number: " + string.Join(", ", Number));

          // Slots 6 and 7 both start at 0, so storing 0 in one of them matches while the other is
          // still untouched.
          if (Number[6] == Number[7])
        {
         star1.buttonStar2();
         star2.buttonStar2();
         star3.buttonStar2();
         star4.buttonStar2();
         star5.buttonStar2();
         star6.buttonStar2();
          animeR.SetBoolTrue() ; 
          animeL.SetBoolTrue();
             heart.StartShaking2();
        }
    }

}
