/*
 * Fire-type zone that adds a MasterAlarm flag and carries it in bit 0 of Bitmap1, replacing the
 * base class's plain stored byte.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Antincendio Zona <br />
	/// </summary>
	public class GrpZone_01Antincendio : GrpZone
	{
		#region public properties

		/// <summary>
		///		Master Alarm information (Burst Alarm) <br />
		///		false - Single use Alarm <br />
		///		true  - Master Alarm <br />
		///		This owerwrite the standard Bitmap for Masking brand specific properties and allows to exytend it without to re-thinking 
		///		to existing library, just using <see cref="Utils.GetByte" /> and <see cref="Utils.IsBitSet" /> methods.
		/// </summary>
		public bool MasterAlarm { get; set; }

		public override byte Bitmap1
		{
			get
			{
				// Only MasterAlarm is packed, in the first position, so the getter yields 0x00 or
				// 0x01 whatever byte was last set.
				return Utils.GetByte(MasterAlarm, false, false, false, false, false, false, false);
			}
			set
			{
				// All other bits of the incoming byte are discarded.
				MasterAlarm = Utils.IsBitSet(value, 0);
			}
		}


		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Zona to be 01
		/// </summary>
		public GrpZone_01Antincendio() : base()
		{
			// Replaces the base default mode SingoloConsenso with MultiploConsenso.
			Tipo = GrpZone.Tipo_e._01_Antincendio;
			Modo = GrpZone.Modo_e.MultiploConsenso;
		}

		/// <summary>
		///		Constructor declaring the TIPO of the Zona to be 01
		/// </summary>
		public GrpZone_01Antincendio(int id) : base(id)
		{
			this.ID = id;
			Tipo = GrpZone.Tipo_e._01_Antincendio;
			Modo = GrpZone.Modo_e.MultiploConsenso;
		}


		#endregion
	}
}
