/*
 * List item whose rebuild step does nothing.
 */
using UnityEngine;
class UIListItemTestItem : UIListItem
{
    public override void OnInitItem() { }
}
