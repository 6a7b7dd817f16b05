/*
 * Zone values shared by the data types. Zones are numbered from 1, so Default_Zone, 0, means that a
 * point belongs to no zone.
 */
namespace MellaRio
{
    public class Data_Zone
    {
        public const int Default_Zone = 0;
    }
}
