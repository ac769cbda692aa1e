/*
 * Adds nothing to DropZone; it only exposes it as IUserActiveSpellsSection.
 */
using UnityEngine;

namespace ZalteNia {
    public class UserActiveSpellsSection : DropZone, IUserActiveSpellsSection {
    }
}
