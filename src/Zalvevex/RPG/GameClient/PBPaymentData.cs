/*
 * Maps a purchasable product for protobuf-net with ten required fields. The integer ids and gold
 * amounts are varints, names, images, currency and store product id are text, and the two prices
 * are 64-bit doubles. There is no optional field and no Specified flag, so every number is written
 * even when 0. Unknown tags stay in the extension store.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One purchasable product: names, images, gold amounts, prices and store product id.
	/// </summary>
	[ProtoBuf.ProtoContract(Name="PBPaymentData")]
	[Serializable]
	public class PBPaymentData : IExtensible
	{
		public PBPaymentData()
		{
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _ID;
		[ProtoBuf.ProtoMember(1, IsRequired=true, Name="ID", DataFormat=DataFormat.TwosComplement)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				this._ID = value;
			}
		}

		private string _Name;
		/// <summary>
		/// Name and the other required strings have no null guard, so on a new instance they read
		/// as null.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired=true, Name="Name", DataFormat=DataFormat.Default)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}

		private int _Gold;
		[ProtoBuf.ProtoMember(3, IsRequired=true, Name="Gold", DataFormat=DataFormat.TwosComplement)]
		public int Gold
		{
			get
			{
				return this._Gold;
			}
			set
			{
				this._Gold = value;
			}
		}

		private string _Image;
		[ProtoBuf.ProtoMember(4, IsRequired=true, Name="Image", DataFormat=DataFormat.Default)]
		public string Image
		{
			get
			{
				return this._Image;
			}
			set
			{
				this._Image = value;
			}
		}

		private string _GiftImage;
		[ProtoBuf.ProtoMember(5, IsRequired=true, Name="GiftImage", DataFormat=DataFormat.Default)]
		public string GiftImage
		{
			get
			{
				return this._GiftImage;
			}
			set
			{
				this._GiftImage = value;
			}
		}

		private int _GiftGold;
		[ProtoBuf.ProtoMember(6, IsRequired=true, Name="GiftGold", DataFormat=DataFormat.TwosComplement)]
		public int GiftGold
		{
			get
			{
				return this._GiftGold;
			}
			set
			{
				this._GiftGold = value;
			}
		}

		private double _Cost;
		/// <summary>
		/// FixedSize for a double is the standard 8-byte encoding. The value is binary floating
		/// point, so a price such as 0.99 is stored only approximately and should not be compared
		/// for exact equality.
		/// </summary>
		[ProtoBuf.ProtoMember(7, IsRequired=true, Name="Cost", DataFormat=DataFormat.FixedSize)]
		public double Cost
		{
			get
			{
				return this._Cost;
			}
			set
			{
				this._Cost = value;
			}
		}

		private string _CurrencyIdentifier;
		/// <summary>
		/// The currency is a separate string, so Cost carries no unit on its own and must be read
		/// together with it.
		/// </summary>
		[ProtoBuf.ProtoMember(8, IsRequired=true, Name="CurrencyIdentifier", DataFormat=DataFormat.Default)]
		public string CurrencyIdentifier
		{
			get
			{
				return this._CurrencyIdentifier;
			}
			set
			{
				this._CurrencyIdentifier = value;
			}
		}

		private double _RawCost;
		/// <summary>
		/// RawCost is a second double beside Cost. This class sets no relation between the two, so
		/// neither is derived from the other here.
		/// </summary>
		[ProtoBuf.ProtoMember(9, IsRequired=true, Name="RawCost", DataFormat=DataFormat.FixedSize)]
		public double RawCost
		{
			get
			{
				return this._RawCost;
			}
			set
			{
				this._RawCost = value;
			}
		}

		private string _ProductId;
		[ProtoBuf.ProtoMember(10, IsRequired=true, Name="ProductId", DataFormat=DataFormat.Default)]
		public string ProductId
		{
			get
			{
				return this._ProductId;
			}
			set
			{
				this._ProductId = value;
			}
		}

		private global::ProtoBuf.IExtension extensionObject;
	}
}
