/*
 * A GuiWindow that adds nothing to base opening and closing.
 */
using UnityEngine;

public class GetCoinsGuiWindow : GuiWindow {
}
