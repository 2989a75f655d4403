/*
 * Reads one guild blessing entry: an item sheet name, a count, a probability and a super flag that
 * the sheet stores as text.
 */
using System;
using UnityEngine;

namespace BellaZo
{
	public class DfnBlessItem:SheetDfn
	{
		private string m_ItemSheetName;
		private int m_Number;
		private int m_Probability;
		private bool m_IsSuper;
		
		public DfnBlessItem()
		{
		}
		override public void Serial(ref ZenraLix.MemStream memStream)
		{
			SheetSerialCommon.SerialString(ref memStream, ref m_ItemSheetName, true);
			
			SheetSerialCommon.SerialInt32(ref memStream, ref m_Number);
			
			SheetSerialCommon.SerialInt32(ref memStream, ref m_Probability);
			
			// The flag arrives as a string, so an empty or non-boolean value makes
			// Convert.ToBoolean throw. That is logged and leaves m_IsSuper unchanged, which is
			// false on a fresh instance.
			string isSuper=string.Empty;
			SheetSerialCommon.SerialString(ref memStream, ref isSuper, true);
			try{
				m_IsSuper=Convert.ToBoolean(isSuper);
			}catch(Exception e){
				Debug.LogWarning(e.Message);
			}
		}
		
		public string SheetName
		{
			get
			{
				return m_ItemSheetName;
			}
		}
		public int Number
		{
			get
			{
				return m_Number;
			}
		}
		
		public int Probability
		{
			get
			{
				return m_Probability;
			}
		}
		
		public bool IsSuper
		{
			get
			{
				return m_IsSuper;
			}
		}
	}
}
