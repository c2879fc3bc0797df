/*
 * Pool of effect objects grouped by child index: each direct child of this object holds instances
 * of one kind. GetEffect(i) returns an idle instance from group i or instantiates prefabList[i]
 * under child i.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolController : GoController
{
    public List<List<ObjectBase>> objectList;
    public List<GameObject> prefabList;

    public override void GetCompontents()
    {
        base.GetCompontents();

        objectList = new List<List<ObjectBase>>();

        // Group numbers follow sibling order, so prefabList must list its prefabs in the same
        // order as the children.
        for (int i = 0; i < transform.childCount; i++)
        {
            objectList.Add(new List<ObjectBase>());
            for (int j = 0; j < transform.GetChild(i).childCount; j++)
            {
                ObjectBase bullet = transform.GetChild(i).GetChild(j).GetComponent<ObjectBase>();
                if (bullet)
                {
                    objectList[i].Add(bullet);
                }
            }
        }

    }

    public ObjectBase GetEffect(int effectindex)
    {

        for (int i = 0; i < objectList[effectindex].Count; i++)
        {

            ObjectBase bullet = objectList[effectindex][i];

            // An instance counts as idle only when its active flag is false and its GameObject is
            // inactive. The caller must change one of these, or the same instance is handed out
            // again.
            if (!bullet.active && !bullet.gameObject.activeInHierarchy)
            {
                return bullet;
            }
        }

        // Runs only when every instance in the group is busy; each such call adds one object, and
        // the group never shrinks.
        ObjectBase newbullet = Instantiate(prefabList[effectindex], transform.GetChild(effectindex)).GetComponent<ObjectBase>();

        objectList[effectindex].Add(newbullet);

        return newbullet;
    }
}
