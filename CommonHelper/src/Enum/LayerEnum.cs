/*
 * Lists twelve layers with explicit values from 0 through 11, so each number stays fixed even if
 * members are reordered.
 */
using System;

namespace CommonHelper.Enum
{
    public enum LayerEnum
    {
        OutLook = 0,
        Form = 1,
        Ribbons = 2,
        Servers = 3,
        DB = 4,
        Test = 5,
        JsonModel = 6,
        UI = 7,
        MAIN = 8,
        LENOVOMAIL = 9,
        BLL = 10,
        UnInistall = 11,
    }
}
