/*
 * A GuiWindow type distinguishing this window, adding no behaviour.
 */
using UnityEngine;

public class ParcelCompletedGuiWindow : GuiWindow {
}
