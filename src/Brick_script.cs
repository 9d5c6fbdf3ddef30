/*
 * Holds a single per-brick score value, set in the inspector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Brick_script : MonoBehaviour
{ 
    public int score;

}
