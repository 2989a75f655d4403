/*
 * Marker attribute with no members, so it carries no data of its own.
 */
using UnityEngine;
using System;

public class InitPropertyAttribute : System.Attribute
{
}
