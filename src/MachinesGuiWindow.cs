/*
 * A GuiWindow type with no members beyond the base window.
 */
using UnityEngine;

public class MachinesGuiWindow : GuiWindow {
}
