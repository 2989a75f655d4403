/*
 * Icon for another character's item slot: SetItemSlot stores the character id and slot, and a left
 * or right click sends an item info request for them unless Clear has marked the slot unused.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOtherCharItem : UIIconBase
{
	public UILabel labelItemLevel;
	public UILabel labelQhLevel;
	
	private ulong charId = 0;
	private uint slot = 0;
	private int flag = 0;
	
	protected override void OnIconDestroy()
	{
		labelItemLevel = null;
		labelQhLevel = null;
		
		base.OnIconDestroy();
	}
	
	public void OnClickIcon(SendEventBase.Trigger triger)
	{
		this.OnSpring();
	}
	
	protected override void OnMouseClick(List<object> parameters)
	{
		if (parameters.Count < 2)
		{
			return ;
		}
		// The trigger is read from the second entry, so lists with fewer than two entries are
		// ignored.
		SendEventBase.Trigger triger = (SendEventBase.Trigger)parameters[1];
		if (triger == SendEventBase.Trigger.OnLeftClick)
		{
			this.OnClickIcon(SendEventBase.Trigger.OnLeftClick);
		}
		else if (triger == SendEventBase.Trigger.OnRightClick)
		{
			this.OnClickIcon(SendEventBase.Trigger.OnRightClick);
		}
	}
	
	public override void OnSpring()
	{
		if(-1 == flag)
		{
			return ;
		}
		LorvoNor.MsgItem.SendItemInfoGet(0 , (uint)(charId & 0x00000000ffffffff), uint.MaxValue , slot);
	}
	
	public void SetItemSlot(ulong charId, uint slot)
	{
		// The id is shifted right by 24, and OnSpring keeps its low 32 bits: 0x123456789A000000
		// becomes 0x123456789A, then 0x3456789A. flag mirrors slot, so a slot of uint.MaxValue
		// becomes -1 in an unchecked cast and blocks requests, as Clear does.
		this.charId = (charId >> 24);
		this.slot = slot;
		flag = (int)slot;
	}
	
	public void Clear()
	{
		charId = 0;
		flag = -1;
		if(null != labelItemLevel)
			labelItemLevel.text = string.Empty;
		if(null != labelQhLevel)
			labelQhLevel.text = string.Empty;
	}
}
