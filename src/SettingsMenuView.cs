/*
 * Settings screen; all of its behaviour comes from View.
 */
using UnityEngine;

public class SettingsMenuView : View
{
   
}
