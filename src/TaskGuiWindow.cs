/*
 * A GuiWindow type adding no fields or methods of its own.
 */
using UnityEngine;

public class TaskGuiWindow : GuiWindow {
}
