/*
 * Empty component; view handling in the shown code goes through UIManagerNew.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
}
