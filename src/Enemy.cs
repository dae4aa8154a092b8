/*
 * An empty SumoWrestler subclass that the computer and online opponents derive from.
 */
using UnityEngine;

public class Enemy : SumoWrestler 
{
}
