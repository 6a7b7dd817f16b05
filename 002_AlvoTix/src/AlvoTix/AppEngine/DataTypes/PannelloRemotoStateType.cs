/*
 * Wraps PannelloRemoto.State_e in an EnumTypeObj, defaulting to NonPresente when built without a
 * value.
 */
namespace AlvoTix.AppEngine.DataTypes
{
	public class PannelloRemotoStateType : EnumTypeObj<PannelloRemoto.State_e>
	{

		public PannelloRemotoStateType() : base()
		{
			this.Value = PannelloRemoto.State_e.NonPresente;
		}
		public PannelloRemotoStateType(PannelloRemoto.State_e val) : base(val)
		{
			this.Value = val;
		}
	}
}
