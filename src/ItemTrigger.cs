/*
 * A pickup that bobs around its starting position. When something enters its trigger during a
 * race, it hides and disables its collider, then reappears 2.5 seconds later.
 */
using UnityEngine;

public class ItemTrigger : MonoBehaviour
{
    MeshRenderer meshRenderer;
    SphereCollider sphereCollider;
    public Vector3 oldPos;
    public float radian;

    private void Awake()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        sphereCollider = GetComponent<SphereCollider>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Contacts are ignored unless LevelController.gamestart is set.
        if (LevelController.gamestart)
        {
            DelayExtend.Delay(this, 2.5f, () => {
                ResetGameobject();
            });

            meshRenderer.enabled = false;
            sphereCollider.enabled = false;
        }
    }

    public void ResetGameobject()
    {
        meshRenderer.enabled = true;
        sphereCollider.enabled = true;
    }

    void Start()
    {
        oldPos = this.transform.position;
    }

    void Update()
    {
        // The phase advances a fixed 0.03 per frame, so the bob's speed follows the frame rate.
        // The height swings 0.1 units each way around oldPos.
        radian = radian + 0.03f;
        float moveY = Mathf.Sin(radian) * 0.1f;
        this.transform.position = oldPos + new Vector3(0f, moveY, 0f);
    }
}
