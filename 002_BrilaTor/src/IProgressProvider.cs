/*
 * Lets a caller hand over an IProgress<UInt32> observer that receives progress values.
 */
#region NameSpace
using System;
namespace BrilaTor
{
    public interface IProgressProvider
    {
        void Receive(IProgress<UInt32> progressObserver);
    }
}

#endregion
