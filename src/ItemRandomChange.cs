/*
 * Every 5 to 10 seconds, picks one of four item tags at random. It gives this object that tag and
 * the texture at the same index in sprites, so sprites needs at least four textures in tag order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemRandomChange : MonoBehaviour
{
    MeshRenderer meshRenderer;
    public List<Texture> sprites;
    public float basetimer = 5;
    string[] tags = new[] { TAG.Nitro, TAG.Swap, TAG.Defence, TAG.Wall };
    private void Awake()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }
    private void Update()
    {
        ResetGameobject();
    }

    public void ResetGameobject()
    {
        if (basetimer > 0)
        {
            basetimer = basetimer - Time.deltaTime;
            if (basetimer <= 0)
            {
                int index = Random.Range(0, 4);
                this.transform.tag = tags[index];
                meshRenderer.material.mainTexture = sprites[index];
                // Integer Random.Range excludes its maximum, so each later interval is a whole 5
                // to 9 seconds; the first interval is the initial basetimer.
                basetimer = Random.Range(5, 10);
            }
        }
    }
}
