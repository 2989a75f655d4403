/*
 * Defines the record types that read or write sheet rows through a MemStream. Each class derives
 * from SheetDfn and overrides Serial, which passes its private fields by reference to the
 * SheetSerialCommon helpers in a fixed sequence. Read-only properties then expose those fields.
 * Composite records (DfnBodySources, DfnAnimationFx, DfnStateKey and DfnAnimationMode) nest other
 * records through SerialDfn for one child and SerialList for an array, so one Serial call on a
 * parent also walks all of its children. Each string-backed getter runs the stored key through
 * KeyToValue on every access, and integer fields that stand for enums are cast only inside their
 * getters.
 */
using System;
using ZenraLix;

namespace BellaZo
{
	/// <summary>
	/// Holds a point or direction as three doubles, serialized in X, Y, Z order.
	/// </summary>
	public class DfnVector : SheetDfn {
		private double _X;
		private double _Y;
		private double _Z;
		public DfnVector() {}
		/// <summary>
		/// The calls run in a fixed sequence on one stream, so this order is the record's layout.
		/// Moving a line or adding a field anywhere but the end shifts every later value onto the
		/// wrong field.
		/// </summary>
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialDouble(ref memStream,ref _X);
			SheetSerialCommon.SerialDouble(ref memStream,ref _Y);
			SheetSerialCommon.SerialDouble(ref memStream,ref _Z);
		}
		public double X { get{ return _X;} }
		public double Y { get{ return _Y;} }
		public double Z { get{ return _Z;} }
	}

	/// <summary>
	/// Holds two keyed strings followed by three double offsets. The string pair is always handled
	/// before the numbers.
	/// </summary>
	public class DfnItem3DFxStatic : SheetDfn {
		private string _Name;
		private string _Bone;
		private double _OffsetX;
		private double _OffsetY;
		private double _OffsetZ;
		public DfnItem3DFxStatic() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _Name,true);
			SheetSerialCommon.SerialString(ref memStream,ref _Bone,true);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetX);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetY);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetZ);
		}
		/// <summary>
		/// KeyToValue runs again on every read and nothing is cached, so a caller that reads Name
		/// in a loop repeats the lookup each time.
		/// </summary>
		public string Name { get{ return SheetSerialCommon.KeyToValue(_Name);} }
		public string Bone { get{ return SheetSerialCommon.KeyToValue(_Bone);} }
		public double OffsetX { get{ return _OffsetX;} }
		public double OffsetY { get{ return _OffsetY;} }
		public double OffsetZ { get{ return _OffsetZ;} }
	}

	/// <summary>
	/// Holds only the Modifier and Multifier pair. The other mod records start with the same two
	/// Int32 values and then add their own type fields.
	/// </summary>
	public class DfnItemPropMod : SheetDfn {
		private int _Modifier;
		private int _Multifier;
		public DfnItemPropMod() {}
		public override void Serial(ref MemStream memStream) {
			// Modifier is always handled before Multifier. The mod classes share this leading
			// order.
			SheetSerialCommon.SerialInt32(ref memStream,ref _Modifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _Multifier);
		}
		public int Modifier { get{ return _Modifier;} }
		public int Multifier { get{ return _Multifier;} }
	}

	/// <summary>
	/// Adds a third Int32 after the shared Modifier and Multifier pair.
	/// </summary>
	public class DfnItemCharacteristicsMod : SheetDfn {
		private int _Modifier;
		private int _Multifier;
		private int _CharacteristicsType;
		public DfnItemCharacteristicsMod() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Modifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _Multifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _CharacteristicsType);
		}
		public int Modifier { get{ return _Modifier;} }
		public int Multifier { get{ return _Multifier;} }
		/// <summary>
		/// Returns the stored int as it is, with no enum cast, unlike StickMode or OfficeLvl.
		/// </summary>
		public int Type { get{ return _CharacteristicsType;} }
	}

	/// <summary>
	/// Has the same three-Int32 layout as DfnItemCharacteristicsMod. Only the meaning of the third
	/// value differs.
	/// </summary>
	public class DfnItemBattleMod : SheetDfn {
		private int _Modifier;
		private int _Multifier;
		private int _BattlePropType;
		public DfnItemBattleMod() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Modifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _Multifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _BattlePropType);
		}
		public int Modifier { get{ return _Modifier;} }
		public int Multifier { get{ return _Multifier;} }
		/// <summary>
		/// Returns the raw Int32, so the caller must interpret it.
		/// </summary>
		public int Type { get{ return _BattlePropType;} }
	}

	/// <summary>
	/// Holds the same shape again: Modifier, Multifier, then a type Int32.
	/// </summary>
	public class DfnItemScoreMod : SheetDfn {
		private int _Modifier;
		private int _Multifier;
		private int _ScoreType;
		public DfnItemScoreMod() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Modifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _Multifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _ScoreType);
		}
		public int Modifier { get{ return _Modifier;} }
		public int Multifier { get{ return _Multifier;} }
		public int Type { get{ return _ScoreType;} }
	}

	/// <summary>
	/// Holds four Int32 values, the widest of the mod records: the shared pair, then the type, then
	/// the state type.
	/// </summary>
	public class DfnItemSpecialPropMod : SheetDfn {
		private int _Modifier;
		private int _Multifier;
		private int _SpecialPropType;
		private int _SpecialPropStateType;
		public DfnItemSpecialPropMod() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Modifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _Multifier);
			SheetSerialCommon.SerialInt32(ref memStream,ref _SpecialPropType);
			// The state type comes last, after the type, so a stream holding only three values for
			// this record would misalign everything after it.
			SheetSerialCommon.SerialInt32(ref memStream,ref _SpecialPropStateType);
		}
		public int Modifier { get{ return _Modifier;} }
		public int Multifier { get{ return _Multifier;} }
		public int Type { get{ return _SpecialPropType;} }
		public int StateType { get{ return _SpecialPropStateType;} }
	}

	/// <summary>
	/// Holds three keyed strings: the display name, then the mesh, then the texture.
	/// </summary>
	public class DfnBodySource : SheetDfn {
		private string _ShowName;
		private string _Mesh;
		private string _Texture;
		public DfnBodySource() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _ShowName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _Mesh,true);
			SheetSerialCommon.SerialString(ref memStream,ref _Texture,true);
		}
		public string ShowName { get{ return SheetSerialCommon.KeyToValue(_ShowName);} }
		public string Mesh { get{ return SheetSerialCommon.KeyToValue(_Mesh);} }
		public string Texture { get{ return SheetSerialCommon.KeyToValue(_Texture);} }
	}

	/// <summary>
	/// Holds two arrays of DfnBodySource. The whole Face list is handled before the Hair list
	/// begins.
	/// </summary>
	public class DfnBodySources : SheetDfn {
		private DfnBodySource[] _Face;
		private DfnBodySource[] _Hair;
		public DfnBodySources() {}
		public override void Serial(ref MemStream memStream) {
			// SerialList handles an array of nested records, and each element runs its own Serial
			// with the same stream.
			SheetSerialCommon.SerialList<DfnBodySource>(ref memStream,ref _Face);
			SheetSerialCommon.SerialList<DfnBodySource>(ref memStream,ref _Hair);
		}
		/// <summary>
		/// Returns the stored array itself rather than a copy, so a change to an element is seen by
		/// every holder of this record.
		/// </summary>
		public DfnBodySource[] Face { get{ return _Face;} }
		public DfnBodySource[] Hair { get{ return _Hair;} }
	}

	/// <summary>
	/// Maps body parts to keys, with fifteen strings in a fixed order from Head to Tail.
	/// </summary>
	public class DfnBodyToBone : SheetDfn {
		private string _Head;
		private string _Chest;
		private string _LeftArm;
		private string _RightArm;
		private string _LeftHand;
		private string _RightHand;
		private string _LeftLeg;
		private string _RightLeg;
		private string _LeftFoot;
		private string _RightFoot;
		private string _LeftHorn;
		private string _RightHorn;
		private string _LeftEye;
		private string _RightEye;
		private string _Tail;
		public DfnBodyToBone() {}
		public override void Serial(ref MemStream memStream) {
			// The order runs Head, Chest, then left and right pairs for arm, hand, leg, foot, horn
			// and eye, and ends with Tail. A new part added mid-list would shift every later pair.
			SheetSerialCommon.SerialString(ref memStream,ref _Head,true);
			SheetSerialCommon.SerialString(ref memStream,ref _Chest,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftArm,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightArm,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftHand,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightHand,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftLeg,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightLeg,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftFoot,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightFoot,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftHorn,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightHorn,true);
			SheetSerialCommon.SerialString(ref memStream,ref _LeftEye,true);
			SheetSerialCommon.SerialString(ref memStream,ref _RightEye,true);
			SheetSerialCommon.SerialString(ref memStream,ref _Tail,true);
		}
		public string Head { get{ return SheetSerialCommon.KeyToValue(_Head);} }
		public string Chest { get{ return SheetSerialCommon.KeyToValue(_Chest);} }
		public string LeftArm { get{ return SheetSerialCommon.KeyToValue(_LeftArm);} }
		public string RightArm { get{ return SheetSerialCommon.KeyToValue(_RightArm);} }
		public string LeftHand { get{ return SheetSerialCommon.KeyToValue(_LeftHand);} }
		public string RightHand { get{ return SheetSerialCommon.KeyToValue(_RightHand);} }
		public string LeftLeg { get{ return SheetSerialCommon.KeyToValue(_LeftLeg);} }
		public string RightLeg { get{ return SheetSerialCommon.KeyToValue(_RightLeg);} }
		public string LeftFoot { get{ return SheetSerialCommon.KeyToValue(_LeftFoot);} }
		public string RightFoot { get{ return SheetSerialCommon.KeyToValue(_RightFoot);} }
		public string LeftHorn { get{ return SheetSerialCommon.KeyToValue(_LeftHorn);} }
		public string RightHorn { get{ return SheetSerialCommon.KeyToValue(_RightHorn);} }
		public string LeftEye { get{ return SheetSerialCommon.KeyToValue(_LeftEye);} }
		public string RightEye { get{ return SheetSerialCommon.KeyToValue(_RightEye);} }
		public string Tail { get{ return SheetSerialCommon.KeyToValue(_Tail);} }
	}

	/// <summary>
	/// Holds seven doubles: the three center coordinates, then the bounding radius, then width,
	/// height and length.
	/// </summary>
	public class DfnCreatureCollision : SheetDfn {
		private double _CenterX;
		private double _CenterY;
		private double _CenterZ;
		private double _BoundingRadius;
		private double _Width;
		private double _Height;
		private double _Length;
		public DfnCreatureCollision() {}
		public override void Serial(ref MemStream memStream) {
			// The center values come first and the box sizes last. A stream holding only the
			// center and radius would leave the size fields to be read from whatever follows.
			SheetSerialCommon.SerialDouble(ref memStream,ref _CenterX);
			SheetSerialCommon.SerialDouble(ref memStream,ref _CenterY);
			SheetSerialCommon.SerialDouble(ref memStream,ref _CenterZ);
			SheetSerialCommon.SerialDouble(ref memStream,ref _BoundingRadius);
			SheetSerialCommon.SerialDouble(ref memStream,ref _Width);
			SheetSerialCommon.SerialDouble(ref memStream,ref _Height);
			SheetSerialCommon.SerialDouble(ref memStream,ref _Length);
		}
		public double CenterX { get{ return _CenterX;} }
		public double CenterY { get{ return _CenterY;} }
		public double CenterZ { get{ return _CenterZ;} }
		public double BoundingRadius { get{ return _BoundingRadius;} }
		public double Width { get{ return _Width;} }
		public double Height { get{ return _Height;} }
		public double Length { get{ return _Length;} }
	}

	/// <summary>
	/// Holds twelve keyed strings and one Int32. PlayExp is stored as a string even though its
	/// getter returns a bool.
	/// </summary>
	public class DfnEntityClient : SheetDfn {
		private string _ShowName;
		private string _MeshName;
		private string _TextureName;
		private string _SecondTexture;
		private string _ThirdTexture;
		private string _ForthTexture;
		private string _AssetPath;
		private string _AnimConfig;
		private int _OfficeLvl;
		private string _HeadIcon;
		private string _PlayExp;
		private string _HalfAtlas;
		private string _HalfIcon;
		public DfnEntityClient() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _ShowName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _MeshName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _TextureName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _SecondTexture,true);
			SheetSerialCommon.SerialString(ref memStream,ref _ThirdTexture,true);
			SheetSerialCommon.SerialString(ref memStream,ref _ForthTexture,true);
			SheetSerialCommon.SerialString(ref memStream,ref _AssetPath,true);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimConfig,true);
			// The only numeric field in this record sits ninth, between AnimConfig and HeadIcon,
			// and is kept as a raw Int32 until its getter casts it.
			SheetSerialCommon.SerialInt32(ref memStream,ref _OfficeLvl);
			SheetSerialCommon.SerialString(ref memStream,ref _HeadIcon,true);
			SheetSerialCommon.SerialString(ref memStream,ref _PlayExp,true);
			SheetSerialCommon.SerialString(ref memStream,ref _HalfAtlas,true);
			SheetSerialCommon.SerialString(ref memStream,ref _HalfIcon,true);
		}
		public string ShowName { get{ return SheetSerialCommon.KeyToValue(_ShowName);} }
		public string MeshName { get{ return SheetSerialCommon.KeyToValue(_MeshName);} }
		public string TextureName { get{ return SheetSerialCommon.KeyToValue(_TextureName);} }
		public string SecondTexture { get{ return SheetSerialCommon.KeyToValue(_SecondTexture);} }
		public string ThirdTexture { get{ return SheetSerialCommon.KeyToValue(_ThirdTexture);} }
		public string ForthTexture { get{ return SheetSerialCommon.KeyToValue(_ForthTexture);} }
		public string AssetPath { get{ return SheetSerialCommon.KeyToValue(_AssetPath);} }
		public string AnimConfig { get{ return SheetSerialCommon.KeyToValue(_AnimConfig);} }
		/// <summary>
		/// An int-to-enum cast in C# does not check the value. A stored 99 comes back as
		/// (Common.TOfficeLvl)99 even when no member has that value.
		/// </summary>
		public Common.TOfficeLvl OfficeLvl { get{ return (Common.TOfficeLvl)_OfficeLvl;} }
		public string HeadIcon { get{ return SheetSerialCommon.KeyToValue(_HeadIcon);} }
		/// <summary>
		/// PlayExp is stored as a key and parsed with Convert.ToBoolean on each access after
		/// passing through KeyToValue; text other than a boolean literal makes the getter throw a
		/// FormatException, and a null string gives false.
		/// </summary>
		public bool PlayExp { get{ return Convert.ToBoolean(SheetSerialCommon.KeyToValue(_PlayExp));} }
		public string HalfAtlas { get{ return SheetSerialCommon.KeyToValue(_HalfAtlas);} }
		public string HalfIcon { get{ return SheetSerialCommon.KeyToValue(_HalfIcon);} }
	}

	/// <summary>
	/// Holds an Int32 id followed by a keyed display name.
	/// </summary>
	public class DfnItemAddProp : SheetDfn {
		private int _ID;
		private string _ShowName;
		public DfnItemAddProp() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _ID);
			SheetSerialCommon.SerialString(ref memStream,ref _ShowName,true);
		}
		public int ID { get{ return _ID;} }
		public string ShowName { get{ return SheetSerialCommon.KeyToValue(_ShowName);} }
	}

	/// <summary>
	/// Holds the item class and a count. The class is stored already cast to Common.TItemClass
	/// rather than as an int.
	/// </summary>
	public class DfnItemAddPropCount : SheetDfn {
		private Common.TItemClass _ItemClass;
		private int _CountMax;
		public DfnItemAddPropCount() {}
		public override void Serial(ref MemStream memStream) {
			// Unlike the other fields, this one is set from SerialEnum's return value rather than
			// passed by reference. The result goes through int before becoming Common.TItemClass.
			_ItemClass = (Common.TItemClass)(int)SheetSerialCommon.SerialEnum(ref memStream);
			SheetSerialCommon.SerialInt32(ref memStream,ref _CountMax);
		}
		public int CountMax { get{ return _CountMax;} }
		public Common.TItemClass ItemClass { get{ return _ItemClass;} }
	}

	/// <summary>
	/// Holds two Int32 values, the mode and the bone, then three double offsets.
	/// </summary>
	public class DfnStickMode : SheetDfn {
		private int _StickMode;
		private int _StickBone;
		private double _OffsetX;
		private double _OffsetY;
		private double _OffsetZ;
		public DfnStickMode() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _StickMode);
			SheetSerialCommon.SerialInt32(ref memStream,ref _StickBone);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetX);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetY);
			SheetSerialCommon.SerialDouble(ref memStream,ref _OffsetZ);
		}
		/// <summary>
		/// Both getters cast the stored Int32 to an FxStickMode enum on each read. As with any C#
		/// enum cast, an undefined value passes through unchanged.
		/// </summary>
		public FxStickMode.TStickMode StickMode { get{ return (FxStickMode.TStickMode)_StickMode;} }
		public FxStickMode.TStickBone StickBone { get{ return (FxStickMode.TStickBone)_StickBone;} }
		public double OffsetX { get{ return _OffsetX;} }
		public double OffsetY { get{ return _OffsetY;} }
		public double OffsetZ { get{ return _OffsetZ;} }
	}

	/// <summary>
	/// Holds two keyed strings, a nested DfnStickMode, and then numeric timing and rotation values,
	/// ending with one more keyed string.
	/// </summary>
	public class DfnAnimationFx : SheetDfn {
		private string _PSName;
		private string _ScaleFx;
		private DfnStickMode _StickMode;
		private int _RepeatMode;
		private int _HalfCycleCount;
		private double _TopZ;
		private double _TopY;
		private int _DeltaHalfPiZ;
		private int _DeltaHalfPiY;
		private double _PlayDelay;
		private string _HideOnLQDevice;
		public DfnAnimationFx() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _PSName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _ScaleFx,true);
			// The nested DfnStickMode is handled in place, so its two Int32 values and three
			// doubles sit in the stream between ScaleFx and RepeatMode.
			SheetSerialCommon.SerialDfn<DfnStickMode>(ref memStream,ref _StickMode);
			// RepeatMode and HalfCycleCount are exposed as raw ints with no cast.
			SheetSerialCommon.SerialInt32(ref memStream,ref _RepeatMode);
			SheetSerialCommon.SerialInt32(ref memStream,ref _HalfCycleCount);
			SheetSerialCommon.SerialDouble(ref memStream,ref _TopZ);
			SheetSerialCommon.SerialDouble(ref memStream,ref _TopY);
			SheetSerialCommon.SerialInt32(ref memStream,ref _DeltaHalfPiZ);
			SheetSerialCommon.SerialInt32(ref memStream,ref _DeltaHalfPiY);
			SheetSerialCommon.SerialDouble(ref memStream,ref _PlayDelay);
			// HideOnLQDevice is a keyed string, and its getter returns the looked-up text without
			// parsing it to bool, unlike PlayExp.
			SheetSerialCommon.SerialString(ref memStream,ref _HideOnLQDevice,true);
		}
		public string PSName { get{ return SheetSerialCommon.KeyToValue(_PSName);} }
		public string ScaleFx { get{ return SheetSerialCommon.KeyToValue(_ScaleFx);} }
		public DfnStickMode StickMode { get{ return _StickMode;} }
		public int RepeatMode { get{ return _RepeatMode;} }
		public int HalfCycleCount { get{ return _HalfCycleCount;} }
		public double TopZ { get{ return _TopZ;} }
		public double TopY { get{ return _TopY;} }
		public int DeltaHalfPiZ { get{ return _DeltaHalfPiZ;} }
		public int DeltaHalfPiY { get{ return _DeltaHalfPiY;} }
		public double PlayDelay { get{ return _PlayDelay;} }
		public string HideOnLQDevice { get{ return SheetSerialCommon.KeyToValue(_HideOnLQDevice);} }
	}

	/// <summary>
	/// Holds one animation entry. Its stream order differs from its declaration order, as Serial
	/// shows.
	/// </summary>
	public class DfnAnimation : SheetDfn {
		private string _BrkAtDes;
		private string _AnimationName;
		private int _DefaultNext;
		/// <summary>
		/// Starts at 65535 rather than 0. This is the value OptionlNext returns until Serial
		/// assigns the field.
		/// </summary>
		private int _OptionalNext = 65535;
		private string _BrkPlay;
		private double _AnimationSpeed;
		private string _AnimationAudio;
		private int _AnimationWrapMode;
		private string _AnimationCrossFade;
		private double _AnimationFadeLength;
		private string _AllowAttackBrk;
		private double _RandomWeight;
		public DfnAnimation() {}
		/// <summary>
		/// The twelve values run in this exact sequence. OptionalNext comes eleventh, after
		/// AllowAttackBrk, and RandomWeight is last.
		/// </summary>
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _BrkAtDes,true);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationName,true);
			SheetSerialCommon.SerialInt32(ref memStream,ref _DefaultNext);
			SheetSerialCommon.SerialString(ref memStream,ref _BrkPlay,true);
			SheetSerialCommon.SerialDouble(ref memStream,ref _AnimationSpeed);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationAudio,true);
			SheetSerialCommon.SerialInt32(ref memStream,ref _AnimationWrapMode);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationCrossFade,true);
			SheetSerialCommon.SerialDouble(ref memStream,ref _AnimationFadeLength);
			SheetSerialCommon.SerialString(ref memStream,ref _AllowAttackBrk,true);
			// Handled near the end even though it is declared fourth. A stream that ends after
			// AllowAttackBrk would not supply it.
			SheetSerialCommon.SerialInt32(ref memStream,ref _OptionalNext);
			SheetSerialCommon.SerialDouble(ref memStream,ref _RandomWeight);
		}
		public string BrkAtDes { get{ return SheetSerialCommon.KeyToValue(_BrkAtDes);} }
		public string AnimationName { get{ return SheetSerialCommon.KeyToValue(_AnimationName);} }
		public int DefaultNext { get{ return _DefaultNext;} }
		public string BrkPlay { get{ return SheetSerialCommon.KeyToValue(_BrkPlay);} }
		public double AnimationSpeed { get{ return _AnimationSpeed;} }
		public string AnimationAudio { get{ return SheetSerialCommon.KeyToValue(_AnimationAudio);} }
		/// <summary>
		/// Casts the stored Int32 to Common.EWrapMode on each read without checking it.
		/// </summary>
		public Common.EWrapMode AnimationWrapMode { get{ return (Common.EWrapMode)_AnimationWrapMode;} }
		/// <summary>
		/// Returns the text as it is. DfnAnimationSpeed parses the field of the same name into a
		/// bool.
		/// </summary>
		public string AnimationCrossFade { get{ return SheetSerialCommon.KeyToValue(_AnimationCrossFade);} }
		/// <summary>
		/// Narrows the stored double to float. For example, 0.1 becomes 0.1f, which is about
		/// 0.100000001490116, so an exact comparison with the double fails.
		/// </summary>
		public float AnimationFadeLength { get{ return (float)_AnimationFadeLength;} }
		public string AllowAttckBrk { get{ return SheetSerialCommon.KeyToValue(_AllowAttackBrk);} }
		/// <summary>
		/// Returns 65535 until Serial sets the field.
		/// </summary>
		public int OptionlNext { get{ return _OptionalNext;} }
		/// <summary>
		/// Narrows to float in the same way as AnimationFadeLength.
		/// </summary>
		public float RandomWeight { get{ return (float)_RandomWeight;} }
	}

	/// <summary>
	/// Pairs an Int32 key with one nested DfnAnimation, handled right after the key.
	/// </summary>
	public class DfnStateKey : SheetDfn {
		private int _Key;
		private DfnAnimation _Animation;
		public DfnStateKey() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Key);
			SheetSerialCommon.SerialDfn<DfnAnimation>(ref memStream,ref _Animation);
		}
		public int Key { get{ return _Key;} }
		public DfnAnimation Animation { get{ return _Animation;} }
	}

	/// <summary>
	/// Holds a mode number followed by a list of DfnStateKey. Each entry carries a full
	/// DfnAnimation, so one Serial call on a mode walks every animation under it.
	/// </summary>
	public class DfnAnimationMode : SheetDfn {
		private int _Mode;
		private DfnStateKey[] _StateKey;
		public DfnAnimationMode() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialInt32(ref memStream,ref _Mode);
			// The list comes after Mode. Each DfnStateKey in turn handles its key and then its
			// animation before the next element begins.
			SheetSerialCommon.SerialList<DfnStateKey>(ref memStream,ref _StateKey);
		}
		public int Mode { get{ return _Mode;} }
		/// <summary>
		/// Returns the stored array without copying it.
		/// </summary>
		public DfnStateKey[] StateKey { get{ return _StateKey;} }
	}

	/// <summary>
	/// Holds a keyed name, a double speed, an Int32 wrap mode, and a keyed cross-fade flag.
	/// </summary>
	public class DfnAnimationSpeed : SheetDfn {
		private string _AnimationName;
		private double _AnimationSpeed;
		private int _AnimWrapMode;
		private string _AnimationCrossFade;
		public DfnAnimationSpeed() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationName,true);
			SheetSerialCommon.SerialDouble(ref memStream,ref _AnimationSpeed);
			SheetSerialCommon.SerialInt32(ref memStream,ref _AnimWrapMode);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationCrossFade,true);
		}
		public string AnimationName { get{ return SheetSerialCommon.KeyToValue(_AnimationName);} }
		public double AnimationSpeed { get{ return _AnimationSpeed;} }
		/// <summary>
		/// Casts to Common.EWrapMode with no range check.
		/// </summary>
		public Common.EWrapMode AnimWrapMode { get{ return (Common.EWrapMode)_AnimWrapMode;} }
		/// <summary>
		/// Same rule as other text flags: the looked-up value goes to Convert.ToBoolean, so only
		/// "true" or "false" in any case, or null, avoid a FormatException here.
		/// </summary>
		public bool AnimationCrossFade { get{ return Convert.ToBoolean(SheetSerialCommon.KeyToValue(_AnimationCrossFade));} }
	}

	/// <summary>
	/// Holds two keyed strings: the animation name, then the audio key.
	/// </summary>
	public class DfnAnimationAudio : SheetDfn {
		private string _AnimationName;
		private string _AnimationAudio;
		public DfnAnimationAudio() {}
		public override void Serial(ref MemStream memStream) {
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationName,true);
			SheetSerialCommon.SerialString(ref memStream,ref _AnimationAudio,true);
		}
		public string AnimationName { get{ return SheetSerialCommon.KeyToValue(_AnimationName);} }
		public string AnimationAudio { get{ return SheetSerialCommon.KeyToValue(_AnimationAudio);} }
	}

	/// <summary>
	/// Holds seven Int32 values. Three of them are cast to enums only in their getters.
	/// </summary>
	public class DfnAttackId : SheetDfn {
		private int _AttackeType;
		private int _SkillID;
		private int _SkillLevel;
		private int _RangeWeaponType;
		private int _CreatureAttackIndex;
		private int _SpellMode;
		private int _DamageShieldType;
		public DfnAttackId() {}
		public override void Serial(ref MemStream memStream) {
			// The seven values are handled in declaration order, from AttackeType through
			// DamageShieldType.
			SheetSerialCommon.SerialInt32(ref memStream,ref _AttackeType);
			SheetSerialCommon.SerialInt32(ref memStream,ref _SkillID);
			SheetSerialCommon.SerialInt32(ref memStream,ref _SkillLevel);
			SheetSerialCommon.SerialInt32(ref memStream,ref _RangeWeaponType);
			SheetSerialCommon.SerialInt32(ref memStream,ref _CreatureAttackIndex);
			SheetSerialCommon.SerialInt32(ref memStream,ref _SpellMode);
			SheetSerialCommon.SerialInt32(ref memStream,ref _DamageShieldType);
		}
		public int AttackeType { get{ return _AttackeType;} }
		public int SkillID { get{ return _SkillID;} }
		public int SkillLevel { get{ return _SkillLevel;} }
		/// <summary>
		/// Casts the stored Int32 to RANGE_WEAPON_TYPE.TRangeWeaponType on each read, and C# keeps
		/// undefined values as they are.
		/// </summary>
		public RANGE_WEAPON_TYPE.TRangeWeaponType RangeWeaponType { get{ return (RANGE_WEAPON_TYPE.TRangeWeaponType)_RangeWeaponType;} }
		public int CreatureAttackIndex { get{ return _CreatureAttackIndex;} }
		/// <summary>
		/// Casts to MAGICFX.TSpellMode in the same unchecked way.
		/// </summary>
		public MAGICFX.TSpellMode SpellMode { get{ return (MAGICFX.TSpellMode)_SpellMode;} }
		public int DamageShieldType { get{ return _DamageShieldType;} }
	}
}
