/*
 * UI panel with no members of its own; GameResultPanel hides and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapPanel : UIPanel
{
}
