/*
 * Declares Hovel as a Manager parameterised on its own type, adding no members.
 */
using UnityEngine;

public class Hovel : Manager<Hovel> { }
