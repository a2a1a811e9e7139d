/*
 * Fades a wall's sibling renderer named main when the main camera comes near, and fades it back
 * when the camera moves away. Update acts only while some object tagged Player exists. Under 7.4
 * units it switches each material to the Standard shader's fade setup and eases alpha toward 0;
 * otherwise it eases alpha toward 1 and restores the opaque setup once alpha reaches 0.95.
 */
using UnityEngine;
using System.Collections;

public class walls_invisible : MonoBehaviour {
    private float dist;
    private GameObject[] players;
    private GameObject player;
    private bool Changing_plus = true;
    private bool Changing_minus;
    private IEnumerator coroutine_show;
    private IEnumerator coroutine_hide;

    public void show_wall_func(bool show) {
    }

    private void Start() {
        
        player = GameObject.Find("PLAYER");
    }

    /// <summary>
    /// Sets the Standard shader's blend state by hand: Fade uses source-alpha blending, no depth
    /// writes and the transparent queue 3000; Opaque restores one-zero blending, depth writes and
    /// queue -1, the shader's default. Any other type_mode string changes nothing.
    /// </summary>
    private void change_mat_mode(string type_mode, Material m) {
        if (type_mode == "Fade") {
            m.SetFloat("_Mode", 2);
            m.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            m.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            m.SetInt("_ZWrite", 0);
            m.DisableKeyword("_ALPHATEST_ON");
            m.EnableKeyword("_ALPHABLEND_ON");
            m.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            m.renderQueue = 3000;
        } else if (type_mode == "Opaque") {
            m.SetFloat("_Mode", 0);
            m.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            m.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
            m.SetInt("_ZWrite", 1);
            m.DisableKeyword("_ALPHATEST_ON");
            m.DisableKeyword("_ALPHABLEND_ON");
            m.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            m.renderQueue = -1;
        }
    }

    private void Update() {
        int num_players = 0;
        players = GameObject.FindGameObjectsWithTag("Player");
        if (players.Length > 0) 
        {
            player = GameObject.Find("PLAYER");
            {
                    GameObject main_cam = GameObject.Find("Main Camera");
                    dist = Vector3.Distance(main_cam.transform.position, transform.position);
                    // Needs a parent with a child named main that has a Renderer; all of its
                    // materials fade together.
                    Material[] mats = transform.parent.Find("main").GetComponent<Renderer>().materials;
                    if (dist < 7.4f)
                    {
                        foreach (Material m in mats)
                        {
                            change_mat_mode("Fade", m);
                            float a = m.color.a;
                            // Lerp with t = deltaTime*10 moves a fixed share of the gap each
                            // frame: at 0.02 s per frame, alpha goes 1, 0.8, 0.64 and so on;
                            // frames of 0.1 s or longer jump straight to 0.
                            a = Mathf.Lerp(a, 0, Time.deltaTime * 10);
                            if (a >= 1) a = 1; else if (a <= 0) a = 0;
                            // The colour's RGB is forced to 0.8 grey each frame, whatever the
                            // material had before.
                            m.color = new Color(0.8f, 0.8f, 0.8f, a);
                        }
                    }
                    else
                    {
                        foreach (Material m in mats)
                        {
                            float a = m.color.a;
                            a = Mathf.Lerp(a, 1, Time.deltaTime * 10);
                            if (a >= 1) a = 1; else if (a <= 0) a = 0;
                            m.color = new Color(0.8f, 0.8f, 0.8f, a);
                            // The material stays in fade mode until alpha reaches 0.95; rising
                            // from 0 at 0.02 s per frame, that takes 14 frames (1 - 0.8^14 is
                            // about 0.956).
                            if (a >= 0.95f)
                            {
                                change_mat_mode("Opaque", m);
                            }
                        }
                    }
            }
        }
    }
}
