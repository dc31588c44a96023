/*
 * When a collider tagged "Attacking" enters this trigger, it disables the linked animal's Enemy
 * script, plays "death", starts the particle emission and calls deadgoat.Dead(0).
 */
using UnityEngine; using System.Collections;

public class HitAnimal : MonoBehaviour {
private Animation anim;
public GameObject GoatAnimal;
public DamageManager deadgoat;
public GameObject ParticalsEffect;
// Use this for initialization
void Start () {
// Emission stays off until the first hit.
ParticalsEffect.GetComponent<ParticleSystem>().enableEmission = false;
}

// Update is called once per frame
void Update () {

}

void OnTriggerEnter(Collider other){

    if (other.gameObject.tag == "Attacking") {
    GoatAnimal.GetComponent<Enemy>().enabled = false;
    GoatAnimal.GetComponent<Animation>().Play("death");
    ParticalsEffect.GetComponent<ParticleSystem>().enableEmission = true;
    deadgoat.Dead (0);
        }
}
}
