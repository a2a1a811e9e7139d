/*
 * Calls show_wall_func on a wall's walls_invisible component with false while this trigger touches
 * a collider tagged walls, and with true when it leaves; the wall object must carry that
 * component.
 */
using UnityEngine;

public class walls_invisible_trigger : MonoBehaviour {
    private void OnTriggerStay(Collider target) {

        if (target.tag == "walls") {

            target.GetComponent<walls_invisible>().show_wall_func(false);

        }
    }
    private void OnTriggerExit(Collider target) {
        if (target.tag == "walls") {

            target.GetComponent<walls_invisible>().show_wall_func(true);

        }
    }
}
