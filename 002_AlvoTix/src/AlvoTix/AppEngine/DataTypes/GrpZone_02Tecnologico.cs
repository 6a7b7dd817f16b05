/*
 * Technological-type zone whose only extra setting, Segnalazione, lives in bit 1 of Bitmap1 in
 * place of the base class's stored byte.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Tecnologico Zona
	/// </summary>
	public class GrpZone_02Tecnologico : GrpZone
	{

		#region public properties

		/// <summary>
		///		flag TECNOLOGICO <br />
		///		false - Allarme Tecnologico <br />
		///		true  - Segnalazione Tecnologica <br />
		/// </summary>
		public bool Segnalazione { get; set; }

		public override byte Bitmap1
		{
			get
			{
				// Bit 0 is always clear here, so a technological zone never reports the bit its
				// fire counterpart uses for MasterAlarm.
				return Utils.GetByte(false, Segnalazione, false, false, false, false, false, false);
			}
			set
			{
				// All bits except bit 1 are dropped on assignment.
				Segnalazione = Utils.IsBitSet(value, 1);
			}
		}

		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Zona to be 02
		/// </summary>
		public GrpZone_02Tecnologico() : base()
		{
			Tipo = GrpZone.Tipo_e._02_Tecnologico;
			Modo = GrpZone.Modo_e.MultiploConsenso;
		}

		/// <summary>
		///		Constructor declaring the TIPO of the Zona to be 02
		/// </summary>
		public GrpZone_02Tecnologico(int id) : base(id)
		{
			this.ID = id;
			Tipo = GrpZone.Tipo_e._02_Tecnologico;
			Modo = GrpZone.Modo_e.MultiploConsenso;
		}

		#endregion

	}
}
