/*
 * Empty marker component: AnswerObject treats a collision with any object carrying it as a catch.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
}
