/*
 * Contract for an integer tab index that can be read and set; nothing here bounds its range.
 */
using System;

namespace Zalvodor.Contracts
{
    public interface IBasicVolumeConfiguration
    {
        Int32 ActiveTabIndex { get; set; }
    }
}
