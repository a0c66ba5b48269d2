/*
 * A GuiWindow subclass with nothing added to opening or closing.
 */
using UnityEngine;

public class ParcelsToBuyGuiWindow : GuiWindow {
}
