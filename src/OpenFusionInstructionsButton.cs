/*
 * Opens the fusion instruction panel each time this button is clicked.
 */
using DeckBuilder;
using UnityEngine;

public class OpenFusionInstructionsButton : Button3DBase
{
    void OnClick()
    {
        FusionInstructionPanel.Show(true);
    }
}
