/*
 * A GuiWindow type whose behaviour is all the base's.
 */
using UnityEngine;

public class ParcelsGuiWindow : GuiWindow {
}
