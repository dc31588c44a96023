/*
 * Holds inspector settings for goat movement, animation and gravity; Start and Update are empty,
 * so nothing uses them.
 */
using UnityEngine; using System.Collections;

public class GoatSimpleAI : MonoBehaviour {
 public int Min;
  public int Max; 

  public int WalkSpeed;
  public int Thinking;

  public string IdleAnim = "Idle";
  public string WalkAnim = "Walking"; 

  public float GravityMult = 1;
  public float Slip = 10;

  float fallvelocity = 0;

  void Start () {

  }
  void Update () {
  }
}
