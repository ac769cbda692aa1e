/*
 * Shows a message on a TextMeshPro through a static instance that Awake sets. The static Show
 * replaces the whole text, or only logs an error when no instance has woken. Passing an empty
 * string clears the label.
 */
using TMPro;
using UnityEngine;

namespace Shop
{
    public class CreditCardErrorLabel : MonoBehaviour
    {
        TextMeshPro _textMesh_text;
        static CreditCardErrorLabel instance;
        private void Awake()
        {
            _textMesh_text = GetComponent<TextMeshPro>();
            instance = this;
        }

        public static void Show(string text_)
        {
            if (instance == null)
            {
                Debug.LogError("CreditCardErrorLabel.Show: instance is null!");
                return;
            }
            instance._textMesh_text.text = text_;
        }

    }
}
