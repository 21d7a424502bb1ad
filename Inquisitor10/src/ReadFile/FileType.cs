/*
 * Lists the format values Reader.ReadFile returns to say which reader path handled a file.
 */
namespace Inquisitor10.ReadFile
{
    public enum FileType
    {
        UsiGarbeNix,
        UsiMagflowLogger,
        UsiFenbedex,
        Aqualogger,
        UsiFlow,
        UsiLevel,
        UsiEV,
        UsmPH,
        UsmLevel,
        UsmFlow,
        UsmAV,
        UsmUV254
    }
}
