/*
 * Placeholder point for an empty address. Create uses it for _00_Non_presente and for any type it
 * has no class for.
 */
using System;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Semplicemente sovrascive la tipizzazione
	/// </summary>
	public class Punto_00NonPresente : Punto
	{

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Punto to be 00
		/// </summary>
		/// <param name="id">indice del punto zero based (lo leggiamo 0-255) all'interno dello BraviTor</param>
		public Punto_00NonPresente(Int32 id):base(id)
		{
			// Re-asserts the type the base constructor already set, so IsPresent returns false for
			// these points.
			this.Tipo.Value = Punto.Tipo_e._00_Non_presente;
		}

		#endregion
	}
}
