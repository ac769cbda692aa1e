/*
 * Button that opens the glossary panel, passing true, on click.
 */
using UnityEngine;

public class OpenGlossaryButton : Button3DBase
{
    private void OnClick()
    {
        GlossaryPanel.Show( true );
    }
}
