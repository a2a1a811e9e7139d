/*
 * A world pickup that gives its element string to a player who touches it. On Start it swaps every
 * material to an outline shader and colours the outline by the element's first letter. It also
 * schedules a fade-out after 20 seconds if the auto_hide flag is set. On player contact it removes
 * its collider, grants the item through player_contr.get_item, spawns the poof effect and shrinks
 * away. In networked play the pickup gets a backward push on spawn, and only the copy owned by
 * this client grants the item.
 */
using UnityEngine; using System.Collections; using Steamworks; using System;

public class item_take : Photon.MonoBehaviour
{
    private Material[] all_mats;
    private GameObject poof;
    /// <summary>
    /// The first character picks the outline colour (w, h, s or c). An empty string means touching
    /// the pickup grants nothing but still plays the effect.
    /// </summary>
    public string element = string.Empty;
    public bool auto_hide = true;
    /// <summary>
    /// Outline width written to the shader's _Outline property.
    /// </summary>
    public float outline_norm = 0.001f;

    void Start()
    {
        if (auto_hide)
        {
            StartCoroutine("hide_if_dont_touch");
        }
        poof = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<GLOBAL_items>().Poof;

        // Renderer.materials returns per-renderer copies, so the shader and colour changes affect
        // only this pickup.
        all_mats = transform.FindChild("item").GetComponent<Renderer>().materials;
        // The pickup is only pushed back in networked play.
        bool online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
        if (online)
        {
            // VelocityChange ignores mass and instantly adds 4 units per second along the object's
            // local back direction.
            GetComponent<Rigidbody>().AddRelativeForce(Vector3.back * 4f, ForceMode.VelocityChange);
        }

        foreach (Material material in all_mats)
        {
            // The shader is swapped before any properties are set, because _Outline and
            // _OutlineColor are set on the swapped-in shader.
            material.shader = Shader.Find("Outlined/Silhouetted Diffuse");
        }
        foreach (Material material in all_mats)
        {
            material.SetFloat("_Outline", outline_norm);
        }
        if (element[0] == char.Parse("w"))
        {
            foreach (var material in all_mats)
            {
                material.SetColor("_OutlineColor", new Color(0.3f, 0.95f, 0.25f, 0.8f));
            }
        }
        else
        {
            if (element[0] == char.Parse("h"))
            {
                foreach (var material in all_mats)
                {
                    material.SetColor("_OutlineColor", new Color(0.98f, 0.92f, 0.12f, 0.8f));
                }
            }
            else
            {
                if (element[0] == char.Parse("s"))
                {
                    foreach (var material in all_mats)
                    {
                        material.SetColor("_OutlineColor", new Color(0.13f, 0.55f, 0.99f, 0.8f));
                    }
                }
                else
                {
                    // For "c" the width is written again before the colour is set. Any other first
                    // letter leaves the outline colour at the shader's default.
                    if (element[0] == char.Parse("c"))
                    {
                        foreach (var material in all_mats)
                        {
                            material.SetFloat("_Outline", outline_norm);
                        }
                        foreach (var material in all_mats)
                        {
                            material.SetColor("_OutlineColor", new Color(0.92f, 1f, 0f, 0.8f));
                        }
                    }
                }
            }
        }
    }

    IEnumerator hide_if_dont_touch()
    {
        // The pickup starts fading after 20 seconds whether or not it has been touched.
        yield return new WaitForSeconds(20f);
        StartCoroutine("hide_slowly");
    }

    IEnumerator hide_slowly()
    {
        foreach (Material material in all_mats)
        {
            // Going back to Standard removes the outline while the object shrinks.
            material.shader = Shader.Find("Standard");
        }
        Vector3 scale = transform.localScale;
        // Scale is multiplied cumulatively. After three steps it is 1·0.95·0.9 ≈ 0.855 of the
        // start, so it collapses quickly, one step about every 0.02 seconds.
        for (float i = 1; i > 0; i -= 0.05f)
        {
            scale = new Vector3(scale.x * i, scale.y * i, scale.z * i);
            transform.localScale = scale;
            yield return new WaitForSeconds(0.02f);
        }
        yield return new WaitForSeconds(0.02f);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider target)
    {
        if (target.transform.tag == "Player")
        {
            bool online = GameObject.Find("_GLOBAL_SCRIPTS").GetComponent<player_network>().enabled;
            // The collider is removed first, so later contacts no longer trigger and the item is
            // granted at most once from this trigger.
            Destroy(GetComponent<Collider>());
            GameObject opponent = target.gameObject;
            if (element != string.Empty)
            {
                if (!online)
                {
                    opponent.GetComponent<player_contr>().get_item(element);
                }
                else
                {
                    // Online, only the client whose photonView owns this pickup calls get_item.
                    if (photonView.isMine)
                    {
                        opponent.GetComponent<player_contr>().get_item(element);
                    }
                }
            }
            // The poof effect appears 0.6 units above the pickup.
            GameObject poofr = Instantiate(poof, new Vector3(transform.position.x, transform.position.y + 0.6f, transform.position.z), transform.rotation) as GameObject;
            StartCoroutine("hide_slowly");
        }
    }
}
