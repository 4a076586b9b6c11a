/*
 * Adds nothing to View; its type lets the main menu be found by type.
 */
using UnityEngine;

public class MainMenuView : View
{
}
