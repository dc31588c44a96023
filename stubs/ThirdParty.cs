// Stand-ins for the third-party scripts that the game's scripts use: the action camera, the
// player-input controllers, the animal AI and the weapon kit's damage script.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour { }

public class FPSInputController : MonoBehaviour { }

public class FPSInputControllerMobile : MonoBehaviour { }

public class Enemy : MonoBehaviour { }

public class DamageManager : MonoBehaviour
{
    public static int kills;

    /// <summary>Counts a kill when this is an enemy, then removes the dead animal from the scene.</summary>
    public void Dead(int suffix)
    {
        if (gameObject.tag == "Enemy") kills++;
        Destroy(gameObject);
    }
}
