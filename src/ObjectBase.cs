using UnityEngine;

public class ObjectBase : MonoBehaviour
{
    /// <summary>
    /// The pool treats an object as free only while this flag is false and the object is inactive
    /// in the hierarchy.
    /// </summary>
    public bool active;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
