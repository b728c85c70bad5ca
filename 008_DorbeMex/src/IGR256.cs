/*
 * Same shape as IGR128: three read-only UInt32 counts plus settable CDevice and CBoxDev objects,
 * with no payload methods.
 */
using System;

namespace DorbeMex
{
    public interface IGR256
    {
        UInt32 MicrophoneCount { get; }
        UInt32 OutputLineCount { get; }
        UInt32 DanteCount { get; }
        DorbeMex.CDevice Device { get; set; }
        DorbeMex.CBoxDev BoxDev { get; set; }
    }
}
