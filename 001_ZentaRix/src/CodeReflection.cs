/*
 * Wires up a panel from a ReflectionScript description at run time. AddScript adds the component
 * by name and then processes the entries in order. SetMember or SetArray finds each named field
 * through reflection and stores an object, a component or a parsed value. BindMethod attaches a
 * delegate that calls the named method through Invoke. Fields and methods are looked up by exact
 * name on the instance, public or not. An unmatched name is logged and skipped, so one bad entry
 * does not stop the rest.
 */
using System;
using System.Reflection;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Builds a panel script from a ReflectionScript description: adds the script named there to the
/// window object, fills the script's fields named by its members (objects, components, arrays and
/// values written as text) and binds its methods to the buttons, tabs and lists named by its
/// method entries.
/// </summary>
public class CodeReflection : Singleton<CodeReflection>
{
    /// <summary>
    /// Used for both field and method lookups. Static members are never found.
    /// </summary>
    private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// The panel script added to obj; null when the description names no panel script.
    /// </summary>
    public GameUIPanelBase AddScript(GameObject obj, ReflectionScript reflectionScript)
    {
        if (obj == null || reflectionScript == null || string.IsNullOrEmpty(reflectionScript.scriptName))
        {
            return null;
        }
        // The as-cast gives null when the added component is not a GameUIPanelBase, and the method
        // then returns null.
        GameUIPanelBase panel = obj.AddComponent(reflectionScript.scriptName) as GameUIPanelBase;
        if (panel == null)
        {
            Debug.LogError("CodeReflection: " + reflectionScript.scriptName + " is not a panel script");
            return null;
        }
        Type type = panel.GetType();
        if (reflectionScript.members != null)
        {
            for (int i = 0; i < reflectionScript.members.Length; i++)
            {
                SetMember(panel, type, reflectionScript.members[i]);
            }
        }
        if (reflectionScript.objArray != null)
        {
            for (int i = 0; i < reflectionScript.objArray.Length; i++)
            {
                SetArray(panel, type, reflectionScript.objArray[i]);
            }
        }
        if (reflectionScript.methodDel != null)
        {
            for (int i = 0; i < reflectionScript.methodDel.Length; i++)
            {
                // The entry's position in methodDel becomes the int passed to the bound method.
                BindMethod(panel, type, reflectionScript.methodDel[i], i);
            }
        }
        return panel;
    }

    private static void SetMember(object target, Type type, Members member)
    {
        if (member == null || string.IsNullOrEmpty(member.varName))
        {
            return;
        }
        FieldInfo field = type.GetField(member.varName, FieldFlags);
        if (field == null)
        {
            Debug.LogWarning("CodeReflection: no field " + member.varName + " in " + type.Name);
            return;
        }
        Type fieldType = field.FieldType;
        if (fieldType == typeof(GameObject))
        {
            // A GameObject field takes valueObject as it is, even when that is null.
            field.SetValue(target, member.valueObject);
        }
        else if (typeof(Component).IsAssignableFrom(fieldType))
        {
            Component value = member.valueMono;
            // Uses valueMono if it fits the field type; otherwise takes a component of that type
            // from valueObject. For example, a UILabel field with a UISprite in valueMono gets the
            // UILabel on valueObject.
            if ((value == null || !fieldType.IsInstanceOfType(value)) && member.valueObject != null)
            {
                value = member.valueObject.GetComponent(fieldType);
            }
            // If nothing fits, the field keeps its current value.
            if (value != null && fieldType.IsInstanceOfType(value))
            {
                field.SetValue(target, value);
            }
        }
        else if (member.valuestr != null)
        {
            try
            {
                // Enums are parsed by name, case-sensitive. Other types go through Convert with
                // the invariant culture, so "1.5" becomes 1.5f on every device locale.
                object value = fieldType.IsEnum
                    ? Enum.Parse(fieldType, member.valuestr)
                    : Convert.ChangeType(member.valuestr, fieldType, System.Globalization.CultureInfo.InvariantCulture);
                field.SetValue(target, value);
            }
            catch (Exception ex)
            {
                // A value that cannot be parsed is only logged, and the field keeps its current
                // value.
                Debug.LogWarning("CodeReflection: " + member.varName + " = " + member.valuestr + ": " + ex.Message);
            }
        }
    }

    private static void SetArray(object target, Type type, ObjArray array)
    {
        if (array == null || string.IsNullOrEmpty(array.varName))
        {
            return;
        }
        FieldInfo field = type.GetField(array.varName, FieldFlags);
        if (field == null || !field.FieldType.IsArray)
        {
            Debug.LogWarning("CodeReflection: no array field " + array.varName + " in " + type.Name);
            return;
        }
        Type elementType = field.FieldType.GetElementType();
        if (elementType == typeof(GameObject))
        {
            // A null varObj gives an empty array. The clone keeps later changes to the
            // description's array from reaching the panel.
            GameObject[] source = array.varObj ?? new GameObject[0];
            field.SetValue(target, (GameObject[])source.Clone());
            return;
        }
        // The length comes from varMono when it has entries, otherwise from varObj. For example,
        // an empty varMono and a varObj of 3 give 3.
        int count = array.varMono != null && array.varMono.Length > 0 ? array.varMono.Length
            : (array.varObj != null ? array.varObj.Length : 0);
        // Created with the element type, so the array can be assigned to the typed field.
        Array values = Array.CreateInstance(elementType, count);
        for (int i = 0; i < count; i++)
        {
            Component value = array.varMono != null && i < array.varMono.Length ? array.varMono[i] : null;
            // Uses the same fallback as SetMember for each element. An element with no match stays
            // null.
            if ((value == null || !elementType.IsInstanceOfType(value)) && array.varObj != null && i < array.varObj.Length && array.varObj[i] != null)
            {
                value = array.varObj[i].GetComponent(elementType);
            }
            if (value != null && elementType.IsInstanceOfType(value))
            {
                values.SetValue(value, i);
            }
        }
        field.SetValue(target, values);
    }

    /// <summary>
    /// Calls the script's method when the control is used. The method may take no argument, the
    /// control's object, the sending widget, or (the ByIndex kinds) the entry's index.
    /// </summary>
    private static void BindMethod(object target, Type type, MethodDel del, int index)
    {
        if (del == null || string.IsNullOrEmpty(del.valmethod))
        {
            return;
        }
        MethodInfo method = type.GetMethod(del.valmethod, FieldFlags);
        if (method == null)
        {
            Debug.LogWarning("CodeReflection: no method " + del.valmethod + " in " + type.Name);
            return;
        }
        // The control is valueObject, or else valMono's object. With neither, nothing is bound.
        GameObject go = del.valueObject != null ? del.valueObject : (del.valMono != null ? del.valMono.gameObject : null);
        if (go == null)
        {
            return;
        }
        switch (del.valType)
        {
            case BUTTONTYPE.UIButton:
            case BUTTONTYPE.UIButtonByIndex:
                {
                    // valMono is used when it is this control type; otherwise the component is
                    // taken from go.
                    UIButton button = del.valMono as UIButton ?? go.GetComponent<UIButton>();
                    if (button != null)
                    {
                        // EventDelegate.Add appends, so binding the same button twice calls the
                        // method twice. No sender is passed.
                        EventDelegate.Add(button.onClick, delegate { Invoke(target, method, go, null, index); });
                    }
                }
                break;
            case BUTTONTYPE.ExUIButton:
            case BUTTONTYPE.ExUIButtonByIndex:
                {
                    ExUIButton button = del.valMono as ExUIButton ?? go.GetComponent<ExUIButton>();
                    if (button != null)
                    {
                        // Assignment replaces any earlier handler, and the button itself is passed
                        // as the sender.
                        button.OnButtonClick = delegate { Invoke(target, method, go, button, index); };
                    }
                }
                break;
            case BUTTONTYPE.ExUITab:
                {
                    ExUITab tab = del.valMono as ExUITab ?? go.GetComponent<ExUITab>();
                    if (tab != null)
                    {
                        // The widget the tab reports is passed as the sender.
                        tab.OnClickHandler = delegate (ExUIWidget sender) { Invoke(target, method, go, sender, index); };
                    }
                }
                break;
            case BUTTONTYPE.UIPopList:
                {
                    UIPopupList list = del.valMono as UIPopupList ?? go.GetComponent<UIPopupList>();
                    if (list != null)
                    {
                        EventDelegate.Add(list.onChange, delegate { Invoke(target, method, go, null, index); });
                    }
                }
                break;
            default:
                // Any other kind replaces the object's onClick and passes the clicked object.
                UIEventListener.Get(go).onClick = delegate (GameObject clicked) { Invoke(target, method, clicked, null, index); };
                break;
        }
    }

    private static void Invoke(object target, MethodInfo method, GameObject go, object sender, int index)
    {
        // Arguments are matched by parameter type. A GameObject parameter gets the control's
        // object, an int gets the entry's position whatever the binding kind, and a parameter the
        // sender fits gets the sender. For example, a method taking (ExUIWidget, int) bound by
        // entry 2 of a tab gets the tab's sender and 2.
        ParameterInfo[] parameters = method.GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < parameters.Length; i++)
        {
            Type p = parameters[i].ParameterType;
            if (p == typeof(GameObject))
            {
                args[i] = go;
            }
            else if (p == typeof(int))
            {
                args[i] = index;
            }
            else if (sender != null && p.IsInstanceOfType(sender))
            {
                args[i] = sender;
            }
        }
        // Parameters that match none of these are passed as null. An exception thrown by the
        // method arrives wrapped in TargetInvocationException.
        method.Invoke(target, args);
    }
}
