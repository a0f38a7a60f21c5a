// Small working replacement for the studio's debug menu (Ellavio) and the table-view cell base of
// the Tacticsoft library.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EllavioDebugMenu : MonoBehaviour
{
    [SerializeField] protected GameObject m_debugPage;
    [SerializeField] protected GameObject m_pageHolder;
    protected List<EllavioDebugPage> m_pages = new List<EllavioDebugPage>();

    protected virtual void Start()
    {
        AddProjectPages();
    }

    protected virtual void AddProjectPages() { }

    public class DebugButtonConfig
    {
        public readonly string label;
        public readonly Action action;
        public readonly Color colour;
        public readonly Color textColour;

        public DebugButtonConfig(string label, Action action, Color colour, Color textColour)
        {
            this.label = label;
            this.action = action;
            this.colour = colour;
            this.textColour = textColour;
        }
    }

    public class DebugInputFieldConfig
    {
        public readonly string label;
        public readonly InputField.ContentType contentType;
        public readonly Action<string> action;

        public DebugInputFieldConfig(string label, InputField.ContentType contentType, Action<string> action)
        {
            this.label = label;
            this.contentType = contentType;
            this.action = action;
        }
    }
}

/// <summary>
/// A page of the debug menu: one labelled entry per button and input field.
/// </summary>
public class EllavioDebugPage : MonoBehaviour
{
    protected List<EllavioDebugMenu.DebugButtonConfig> m_debugButtons = new List<EllavioDebugMenu.DebugButtonConfig>();
    protected List<EllavioDebugMenu.DebugInputFieldConfig> m_inputFields = new List<EllavioDebugMenu.DebugInputFieldConfig>();

    public void Config(string title)
    {
        name = title;
        AddFunctionButtonsToList();
        AddInputFieldsToList();
        foreach (string label in m_debugButtons.ConvertAll(b => b.label).Concat(m_inputFields.ConvertAll(f => f.label)))
        {
            var entry = new GameObject(label);
            entry.transform.SetParent(transform, false);
            entry.AddComponent<Text>().text = label;
        }
    }

    protected virtual void AddFunctionButtonsToList() { }
    protected virtual void AddInputFieldsToList() { }

    /// <summary>
    /// Presses the button with that label; false when the page has none.
    /// </summary>
    public bool Press(string label)
    {
        EllavioDebugMenu.DebugButtonConfig button = m_debugButtons.Find(b => b.label == label);
        button?.action();
        return button != null;
    }

    /// <summary>
    /// Submits a value to the input field with that label; false when the page has none.
    /// </summary>
    public bool Submit(string label, string value)
    {
        EllavioDebugMenu.DebugInputFieldConfig field = m_inputFields.Find(f => f.label == label);
        field?.action(value);
        return field != null;
    }
}

namespace Tacticsoft
{
    public class TableViewCell : MonoBehaviour { }
}
