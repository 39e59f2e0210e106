/*
 * Static shared slots for the loaded project and the current image, both null until assigned.
 */
using LotusAPI;
using LotusAPI.MV;

namespace WELDEFEN.App.RailInspect
{
    public enum Direction { X, Y}

    public static class Global
    {
        public static ProjectData Prj = null;
        public static Image CurrentImg = null;
    }

}
