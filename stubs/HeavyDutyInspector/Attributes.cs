// Stand-in for the HeavyDutyInspector plug-in: editor-only inspector attributes, kept for their arguments, with no behaviour.
using System;
using UnityEngine;

namespace HeavyDutyInspector
{
    /// <summary>Shows the field in the inspector only while another field has the given bool value.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideConditionalAttribute : PropertyAttribute
    {
        public readonly string conditionalFieldName;
        public readonly bool boolValue;
        public readonly int[] enumValues;

        public HideConditionalAttribute(string conditionalFieldName, bool value)
        {
            this.conditionalFieldName = conditionalFieldName;
            boolValue = value;
        }

        /// <summary>Shows the field only while the (enum) field equals one of the given values.</summary>
        public HideConditionalAttribute(string conditionalFieldName, params int[] values)
        {
            this.conditionalFieldName = conditionalFieldName;
            enumValues = values;
        }
    }

    /// <summary>Edits an int field as a layer index.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class LayerAttribute : PropertyAttribute
    {
    }

    /// <summary>Edits a string field as a tag name.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class TagAttribute : PropertyAttribute
    {
    }

    /// <summary>Draws a button that calls the named method of the component.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class ButtonAttribute : PropertyAttribute
    {
        public readonly string buttonText;
        public readonly string buttonFunction;
        public readonly bool hideVariable;

        public ButtonAttribute(string buttonText, string buttonFunction, bool hideVariable)
        {
            this.buttonText = buttonText;
            this.buttonFunction = buttonFunction;
            this.hideVariable = hideVariable;
        }
    }

    /// <summary>Draws a comment above the field.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class CommentAttribute : PropertyAttribute
    {
        public readonly string comment;

        public CommentAttribute(string comment)
        {
            this.comment = comment;
        }
    }

    /// <summary>Draws a styled header above the field.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class ComplexHeaderAttribute : PropertyAttribute
    {
        public readonly string text;
        public readonly Style style;
        public readonly Alignment textAlignment;
        public readonly ColorEnum textColor;
        public readonly ColorEnum backgroundColor;

        public ComplexHeaderAttribute(string text, Style style, Alignment textAlignment, ColorEnum textColor, ColorEnum backgroundColor)
        {
            this.text = text;
            this.style = style;
            this.textAlignment = textAlignment;
            this.textColor = textColor;
            this.backgroundColor = backgroundColor;
        }
    }
}
