/*
 * Adds no behavior of its own; it opens, fills and wires its buttons exactly as ConfirmationModal
 * does.
 */
using UnityEngine;

public class BackButtonModal : ConfirmationModal {
}
