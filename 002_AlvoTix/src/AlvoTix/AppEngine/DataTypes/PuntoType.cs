/*
 * Wraps Punto.Tipo_e in an EnumTypeObj and adds two-digit text and byte forms of the type number.
 */
namespace AlvoTix.AppEngine.DataTypes
{
	public class PuntoType : EnumTypeObj<Punto.Tipo_e>
	{

		public PuntoType() : base() 
		{
			this.Value = Punto.Tipo_e._00_Non_presente;
		}
		public PuntoType(Punto.Tipo_e val) : base(val)
		{
			this.Value = val;
		}

		public string   GetID()
		{
			var retVal = "";
			try
			{
				// Formats the enum number with two digits: _05_Manuale gives "05" and
				// _11_Rivelatore_Fumo_Calore_e_Gas gives "11".
				retVal = ((int)Value).ToString("D2");
			}
			catch
			{
				retVal = "99";
			}

			return retVal;
		}
		
		public byte ToByte() 
		{ 
			// Narrows the type number to a byte; every named value, 0 to 15, fits.
			return (byte)Value; 
		}
	}
}
