/*
 * Base for controllers that GoManager collects from its children and indexes by controlname.
 */
using UnityEngine;

public class GoController : LBehaviour {

    public GoControlEnum controlname;

}
