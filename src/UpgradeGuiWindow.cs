/*
 * A GuiWindow type that only inherits opening and closing.
 */
using UnityEngine;

public class UpgradeGuiWindow : GuiWindow {
}
