/*
 * Marks the points that can stand for an IOM500 board: the output module and the stable input.
 */
namespace AlvoTix.AppEngine.DataTypes
{
    public interface IIOM500
    {
        /// <summary>
        ///		flag che indica se il punto appartiene ad una scheda IOM500
        /// </summary>
        bool IsIOM500 { get; set; }

        /// <summary>
        ///		Flag per le IOM500 che indica se la scheda è la prima della pletora
        /// </summary>
        bool IsIOM500_First { get; set; }
    }
}
