/*
 * Adds nothing to View; its type lets the learning-mode screen be found by type.
 */
using UnityEngine;
using UnityEngine.UI;

public class LearningModeSelectionView : View
{
}
