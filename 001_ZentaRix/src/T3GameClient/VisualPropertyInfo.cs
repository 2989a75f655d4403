/*
 * Holds a character's visible appearance (weapon, clothes, hair, wing, mount) decoded from three
 * packed 64-bit values, and reports changes through delegates. UpdateVPA, UpdateVPB and UpdateVPC
 * wrap the raw new and old values in the UnionVPA, UnionVPB and UnionVPC structs and compare them
 * field by field. Changed slot ids are resolved to item sheets through VisualSlotManager and
 * SheetManager, and the results are stored in properties. When create is true, each section runs
 * whether or not it changed, and the weapon, clothe, mount, wing and hair change delegates are
 * skipped. The default clothe is used as a fallback when the clothe slot resolves to no sheet.
 */
namespace T3GameClient
{
	using System;
	using Common;
	using UnityEngine;

	public class VisualPropertyInfo
	{
		/// <summary>
		/// Invoked only by the private UpdateVPC, and only when create is true.
		/// </summary>
		public delegate void UpdateShowInfo();
		public UpdateShowInfo OnUpdateShowInfo;
		/// <summary>
		/// In this class partName is either "body" or "hair".
		/// </summary>
		public delegate void ChangeEquipmentInfo(string partName, string modelName, string[] colorName);
		public ChangeEquipmentInfo OnChangeEquipmentInfo;
		public delegate void ChangeWeaponInfo(BellaZo.ItemSheet itemSheet, BellaZo.ItemSheet.S_StaticFX fx);
		public ChangeWeaponInfo OnChangeWeaponInfo;
		public delegate void ChangeWingInfo(BellaZo.ItemSheet itemSheet, BellaZo.ItemSheet.S_StaticFX fx);
		public ChangeWingInfo OnChangeWingInfo;
		public delegate void ChangeMountInfo(BellaZo.MountSheet mountSheet, uint fashionSlotId);
		public ChangeMountInfo OnChangeMountInfo;
		/// <summary>
		/// The argument is the HighFlying bit, 0 or 1.
		/// </summary>
		public delegate void ChangeMountFlyState(byte highFlying);
		public ChangeMountFlyState OnChangeMountFlyState;
		public string Face
		{
			get;
			set;
		}

		public string[] FaceColor
		{
			get;
			set;
		}

		public string Accessory
		{
			get;
			set;
		}

		public string AccessoryColor
		{
			get;
			set;
		}

		public string Clothe
		{
			get;
			set;
		}

		public string[] ClotheColor
		{
			get;
			set;
		}

		public uint ClothStyleID
		{
			get;
			set;
		}

		public ushort HairStyleID
		{
			get;
			set;
		}

		public string Eyelid
		{
			get;
			set;
		}

		public string EyelidColor
		{
			get;
			set;
		}

		public BellaZo.ItemSheet AttachWeaponSheet
		{
			get;
			set;
		}

		public BellaZo.ItemSheet AttachWingSheet
		{
			get;
			set;
		}

		public BellaZo.MountSheet AttachMountSheet
		{
			get;
			set;
		}

		public string HelMet
		{
			get;
			set;
		}

		public string[] HelMetColor
		{
			get;
			set;
		}

		public string Hair
		{
			get;
			set;
		}

		public string[] HairColor
		{
			get;
			set;
		}

		public string Head
		{
			get;
			set;
		}

		public string[] HeadColor
		{
			get;
			set;
		}

		public BellaZo.ItemSheet.S_StaticFX WeaponFX
		{
			get;
			set;
		}

		public BellaZo.ItemSheet.S_StaticFX WingFX
		{
			get;
			set;
		}

		public uint MountFashionSlotId
		{
			get;
			set;
		}

		protected string Wing
		{
			get;
			set;
		}

		protected string[] WingColor
		{
			get;
			set;
		}

		/// <summary>
		/// Fallback mesh and colors for the body when the encoded clothe slot resolves to no item
		/// sheet.
		/// </summary>
		public string DefaultClothe;
		public string[] DefaultClotheColor;
		/// <summary>
		/// Holds the last newVP passed to UpdateVPA; because it is a struct, CurVPA returns a copy.
		/// </summary>
		private UnionVPA mCurVPA;
		public UnionVPA CurVPA
		{
			get { return mCurVPA; }
		}
		private bool mWeaponFootShow;

		public bool GetFootShow()
		{
			return mWeaponFootShow;
		}

		/// <summary>
		/// Wraps the single color in a one-element array for both the default and current colors; a
		/// null color leaves earlier colors unchanged.
		/// </summary>
		public void SetDefaultClothe(string clothe, string clotheColor)
		{
			DefaultClothe = clothe;
			Clothe = clothe;
			if (clotheColor == null)
			{
				return;
			}

			int dataNum = 1;
			if (dataNum > 0)
			{
				DefaultClotheColor = new string[dataNum];
				DefaultClotheColor[0] = clotheColor;
				ClotheColor = new string[dataNum];
				ClotheColor[0] = clotheColor;
			}
		}

		/// <summary>
		/// Both color properties end up referencing the caller's array itself, so later edits to it
		/// show in both; a null or empty array leaves earlier colors unchanged.
		/// </summary>
		public void SetDefaultClothe(string clothe, string[] clotheColor)
		{
			DefaultClothe = clothe;
			Clothe = clothe;
			if (clotheColor == null)
			{
				return;
			}

			int dataNum = clotheColor.Length;
			if (dataNum > 0)
			{
				DefaultClotheColor = new string[dataNum];
				DefaultClotheColor = clotheColor;
				ClotheColor = new string[dataNum];
				ClotheColor = clotheColor;
			}
		}

		public void SetDefaultWeapon(BellaZo.ItemSheet itemSheet)
		{
			AttachWeaponSheet = itemSheet;
		}

		public void UpdateVPA(EntityCL characterEntity, UInt64 newVPValue, UInt64 oldVPValue, bool create)
		{
			UnionVPA newVP = new UnionVPA();
			UnionVPA Oldvp = new UnionVPA();
			newVP.VProperty64 = newVPValue;
			Oldvp.VProperty64 = oldVPValue;
			UpdateVPA(newVP, Oldvp, create);
		}

		public void UpdateVPA(UnionVPA newVP, UnionVPA Oldvp, bool create)
		{
			// The current value is stored before any comparison, so it is updated even when no
			// field changed.
			mCurVPA.VProperty64 = newVP.VProperty64;
			if (newVP.WeaponRight != Oldvp.WeaponRight || create)
			{
				int value = newVP.WeaponRight;
				int oldValue = Oldvp.WeaponRight;
				if (value != oldValue || create)
				{
					// The low bit selects normal (0) or fashion (1) weapon, and the remaining bits
					// are the slot id; for example, 13 gives slot 6, type 1, so the fashion arm
					// slot.
					var NewVsSlotId = (Convert.ToInt32(value) >> 1);
					int EquipType = (Convert.ToInt32(value) & 0x1);
					var sheetId = 0u;
					if (0 == EquipType)
					{
						// 武器
						sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.RIGHT_HAND_SLOT, NewVsSlotId);
					}
					else
					{
						// 时装武器
						sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.FASHION_ARM_SLOT, NewVsSlotId);
					}
					var weaponItem = global::SheetManager.GetInstance().GetItemSheet(sheetId);
					if (weaponItem != null)
					{
						AttachWeaponSheet = weaponItem;
						// When no sheet is found, WeaponFX keeps its previous value.
						WeaponFX = weaponItem.GetFX(0);
					}
					else
					{
						AttachWeaponSheet = null;
					}

					//武器改变
					if (false == create)
					{
						OnChangeWeaponInfo(AttachWeaponSheet, WeaponFX);
					}
				}
			}
			// The body is also re-resolved when only the style id changed.
			if (newVP.Clothe != Oldvp.Clothe || create || newVP.ClotheStyleId != Oldvp.ClotheStyleId)
			{
				// 解释VP属性
				int value = newVP.Clothe;
				var NewVsSlotId = ((Convert.ToInt32(value) >> 1));
				// value minus twice the slot id is the low bit; for example, 8 gives slot 4, type
				// 0, so the chest slot.
				int EquipType = (Convert.ToInt32(value) - (NewVsSlotId << 1));
				uint sheetId;
				if (EquipType == 1)
				{
					// 外装
					sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.FASHION_RAIMENT_SLOT, NewVsSlotId);
				}
				else
				{
					// 内装
					sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.CHEST_SLOT, NewVsSlotId);
				}

				var clotheItem = global::SheetManager.GetInstance().GetItemSheet(sheetId);
				if (clotheItem != null)
				{
					Clothe = clotheItem.mItemMesh;
					ClotheColor = new string[1];
					ClotheColor[0] = clotheItem.mItemColor;
					ClothStyleID = newVP.ClotheStyleId;
				}
				else
				{
					Clothe = DefaultClothe;
					ClotheColor = DefaultClotheColor;
				}
				if (false == create)
				{
					OnChangeEquipmentInfo("body", Clothe, ClotheColor);
				}
			}
		}

		/// <summary>
		/// For a PlayerEntity the role is written on every call, changed or not.
		/// </summary>
		public void UpdateVPB(EntityCL characterEntity, UInt64 newVPValue, UInt64 oldVPValue, bool create = false)
		{
			PlayerEntity player = characterEntity as PlayerEntity;
			UnionVPB NewVPData = new UnionVPB();
			UnionVPB OldVPData = new UnionVPB();
			NewVPData.VProperty64 = newVPValue;
			OldVPData.VProperty64 = oldVPValue;

			// Role
			if (null != player)
			{
				player.mPlayerRole = (ERole)NewVPData.Role;
			}
			// 处理坐骑
			if (NewVPData.Mount != OldVPData.Mount || NewVPData.MountInfo != OldVPData.MountInfo || create)
			{
				// The mount sheet is resolved only when IsPlayer() is true or on create; otherwise
				// only the next allowed mount-change time is set.
				if (null != player && (player.IsPlayer() || create))
				{
					// High nibble is the fashion slot and low nibble is the level; for example,
					// 0x23 gives fashion slot 2 and level 3.
					var fashionSlot = (int)(NewVPData.MountInfo >> 4)&0xF;
					var level = (NewVPData.MountInfo & 0xF);

					// 坐骑
					AttachMountSheet = Singleton<MountManager>.GetInstance().GetMountSheet(NewVPData.Mount, level);
					MountFashionSlotId = (uint)fashionSlot;
					if (false == create && null != OnChangeMountInfo)
					{
						OnChangeMountInfo(AttachMountSheet, MountFashionSlotId);
					}
				}
				else
				{
					Singleton<MountManager>.GetInstance().SetNextCanChangeMountTime();
				}

				if (null != player && 0 != NewVPData.Mount)
				{
					player.CheckIsInitMount();
				}
			}

			// Unlike the other change delegates, this one also fires on create.
			if (NewVPData.HighFlying != OldVPData.HighFlying || create)
			{
				if (null != OnChangeMountFlyState)
				{
					OnChangeMountFlyState(NewVPData.HighFlying);
				}
			}

			if (null != player)
			{
				player.mSSCampType = NewVPData.SSCampType;
				// The head info is refreshed only when the camp type changed, even though the
				// field is written every call.
				if (NewVPData.SSCampType != OldVPData.SSCampType)
				{
					player.OnUpdateHeadInfo();
				}

				player.FlushMaxEquipQuality(NewVPData.MaxEquipQuality);
			}

			// 背饰
			if (NewVPData.Wing != OldVPData.Wing || create)
			{
				// The wing value is used directly as the slot id; unlike weapon, clothe and hair,
				// it has no fashion bit.
				var sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.FASHION_WING_SLOT, NewVPData.Wing);
				var wingItem = global::SheetManager.GetInstance().GetItemSheet(sheetId);
				if (wingItem != null)
				{
					AttachWingSheet = wingItem;
					WingFX = wingItem.GetFX(0);
				}
				else
				{
					AttachWingSheet = null;
				}
				if (false == create && null != OnChangeWingInfo)
				{
					// wingItem is passed here and may be null, while WingFX may still hold the
					// previous wing's effect.
					OnChangeWingInfo(wingItem, WingFX);
				}
			}
		}

		/// <summary>
		/// The low bit of Hair picks fashion headgear (1) or head slot (0). If no sheet is found,
		/// the previous Hair values are kept, and the change delegate still fires with them.
		/// </summary>
		private void UpdateVPC(PlayerEntity player, UnionVPC newVP, UnionVPC Oldvp, bool create = false)
		{
			if (newVP.Hair != Oldvp.Hair || create || newVP.HairStyleID != Oldvp.HairStyleID)
			{
				int value = newVP.Hair;
				int _value = ((Convert.ToInt32(value) >> 1));
				int EquipType = (Convert.ToInt32(value) - (_value << 1));
				uint sheetId;
				if (EquipType == 1)
				{
					sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.FASHION_HEADGEAR_SLOT, _value);
				}
				else
				{
					sheetId = VisualSlotManager.GetInstance().GetSheetID(SLOTTYPE.EVisualSlot.HEAD_SLOT, _value);
				}
				var hairItem = global::SheetManager.GetInstance().GetItemSheet(sheetId);
				if (hairItem != null)
				{
					Hair = hairItem.mItemMesh;
					HairColor = new string[1];
					HairColor[0] = hairItem.mItemColor;
					HairStyleID = newVP.HairStyleID;
				}

				if (false == create)
				{
					OnChangeEquipmentInfo("hair", Hair, HairColor);
				}
			}

			if (null != OnUpdateShowInfo && create)
			{
				OnUpdateShowInfo();
			}
		}

		/// <summary>
		/// Only Player and Dummy entities are handled. Identical values are skipped unless create
		/// is true. Sex is written before decoding, and exceptions from the decode are logged as
		/// warnings.
		/// </summary>
		public void UpdateVPC(EntityCL characterEntity, UInt64 newVPValue, UInt64 oldVPValue, bool create = false)
		{
			if (null == characterEntity)
			{
				return;
			}
			if (characterEntity.GetEntityType() != EntityType.Player && characterEntity.GetEntityType() != EntityType.Dummy)
			{
				return;
			}
			if (newVPValue == oldVPValue && create == false)
			{
				return;
			}

			PlayerEntity player = (PlayerEntity)characterEntity;
			UnionVPC NewVPData = new UnionVPC();
			UnionVPC OldVPData = new UnionVPC();
			NewVPData.VProperty64 = newVPValue;
			OldVPData.VProperty64 = oldVPValue;
			player.mPlayerSex = (ESex)NewVPData.Sex;
			try
			{
				UpdateVPC(player, NewVPData, OldVPData, create);
			}
			catch (Exception except)
			{
				Debug.LogWarning("UpdateVPC " + except.ToString());
			}
		}

		/// <summary>
		/// Layout: bits 0-15 WeaponRight, 16-31 Clothe, 32-63 ClotheStyleId. Each setter clears its
		/// field with a mask and adds the shifted value.
		/// </summary>
		public struct UnionVPA
		{
			public UInt64 VProperty64;

			public UInt16 WeaponRight
			{
				get { return (UInt16)VProperty64; }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFFFF0000;
					VProperty64 = VProperty64 + v;
				}
			}

			public UInt16 Clothe
			{
				get { return (UInt16)(VProperty64 >> 16); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFF0000FFFF;
					VProperty64 = VProperty64 + (v << 16);
				}
			}
			public UInt32 ClotheStyleId
			{
				get { return (UInt32)(VProperty64 >> 32); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0x00000000FFFFFFFF;
					VProperty64 = VProperty64 + (v << 32);
				}
			}

			/// <summary>
			/// Only the three armour types and Fashion_Raiment are accepted. It writes slot id
			/// times two plus a fashion bit, the same encoding UpdateVPA decodes; for example,
			/// fashion slot 5 is stored as 11.
			/// </summary>
			public bool SetCloth(BellaZo.ItemSheet itemSheet)
			{
				if (itemSheet == null)
					return false;
				// 外装
				if (itemSheet.m_ItemType != Common.TItemType.LtArm &&
				   itemSheet.m_ItemType != Common.TItemType.MiArm &&
				   itemSheet.m_ItemType != Common.TItemType.HeArm &&
				   itemSheet.m_ItemType != Common.TItemType.Fashion_Raiment)
					return false;
				UInt16 slotId = (UInt16)VisualSlotManager.GetInstance().GetSlotIdBySheet(itemSheet);
				slotId <<= 1;
				if (ItemTypeSupport.isFashion(itemSheet.m_ItemType))
					slotId |= 0x0001;
				Clothe = slotId;
				return true;
			}
		}

		/// <summary>
		/// Layout: bits 0-7 Role, 8-15 Mount, 16-23 MountInfo, 24 HighFlying, 25-31 SSCampType,
		/// 32-39 MaxEquipQuality, 40-55 Wing; bits 56-63 are not used by these accessors.
		/// </summary>
		public struct UnionVPB
		{
			public UInt64 VProperty64;

			public byte Role
			{
				get { return (byte)VProperty64; }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFFFFFF00;
					VProperty64 = VProperty64 + v;
				}
			}
			public byte Mount
			{
				get { return (byte)(VProperty64 >> 8); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFFFF00FF;
					VProperty64 = VProperty64 + (v << 8);
				}
			}
			public byte MountInfo
			{
				get { return (byte)(VProperty64 >> 16); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFF00FFFF;
					VProperty64 = VProperty64 + (v << 16);
				}
			}
			public byte HighFlying
			{
				get { return (byte)((VProperty64 >> 24) & 0x01); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFEFFFFFF;
					VProperty64 = VProperty64 + (v << 24);
				}
			}
			public byte SSCampType
			{
				// SSCampType is seven bits wide, so it reads values 0 to 127.
				get { return (byte)((VProperty64 >> 25) & (0x07F)); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFF01FFFFFF;
					VProperty64 = VProperty64 + (v << 25);
				}
			}
			public byte MaxEquipQuality
			{
				get { return (byte)(VProperty64 >> 32); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFF00FFFFFFFF;
					VProperty64 = VProperty64 + (v << 32);
				}
			}
			public UInt16 Wing
			{
				get { return (UInt16)(VProperty64 >> 40); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFF0000FFFFFFFFFF;
					VProperty64 = VProperty64 + (v << 40);
				}
			}
		}

		/// <summary>
		/// Layout: bits 0-7 Race, 8-15 Sex, 16-23 Face, 24-31 FaceColor, 32-47 HairStyleID, 48-63
		/// Hair.
		/// </summary>
		public struct UnionVPC
		{
			public UInt64 VProperty64;

			public byte Race
			{
				get { return (byte)VProperty64; }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFFFFFF00;
					VProperty64 = VProperty64 + v;
				}
			}
			public byte Sex
			{
				get { return (byte)(VProperty64 >> 8); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFFFF00FF;
					VProperty64 = VProperty64 + (v << 8);
				}
			}
			public byte Face
			{
				get { return (byte)(VProperty64 >> 16); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFFFF00FFFF;
					VProperty64 = VProperty64 + (v << 16);
				}
			}
			public byte FaceColor
			{
				get { return (byte)(VProperty64 >> 24); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFFFFFF00FFFFFF;
					VProperty64 = VProperty64 + (v << 24);
				}
			}
			public UInt16 HairStyleID
			{
				get { return (UInt16)(VProperty64 >> 32); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0xFFFF0000FFFFFFFF;
					VProperty64 = VProperty64 + (v << 32);
				}
			}
			public UInt16 Hair
			{
				get { return (UInt16)(VProperty64 >> 48); }
				set
				{
					UInt64 v = (UInt64)value;
					VProperty64 &= 0x0000FFFFFFFFFFFF;
					VProperty64 = VProperty64 + (v << 48);
				}
			}
		}
	}
}
