/*
 * An empty component attached to the hall's "banner" object; it adds no behaviour.
 */
using UnityEngine;

/// <summary>
/// HallView keeps this component in its banner field.
/// </summary>
public class Banner : MonoBehaviour
{
}
