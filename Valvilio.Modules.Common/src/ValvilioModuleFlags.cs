/*
 * Bit flags in a 64-bit value, so that any set of modules can be stored together in one number.
 */
using System;

namespace Valvilio.Modules.Common
{
    [Flags]
    public enum ValvilioModuleFlags : long
    {
        /// <summary>
        /// None is zero, so HasFlag(None) is true for every value; test a module by masking with
        /// its own flag.
        /// </summary>
        None = 0L,
        Cart = 1L,
        RegPro = 2L,
        GateKeeper = 4L,
        AutoShip = 8L,
        Rotator = 16L,
        Slider = 32L,
        StoreFront = 64L,
        StoreLocator = 128L,
        Reviews = 256L,
        Videos = 512L,
        Articles = 1024L,
        ShareBar = 2048L,
        Vendor = 4096L,
        Booking = 8192L,
        Marketplace = 16384L,
        GiftRegistry = 32768L,
        Search = 65536L,
        AddressBook = 131072L,
        QuickOrderEntry = 262144L,
        SalesRep = 524288L,
        ProductCompare = 1048576L,
        BillingManager = 2097152L,
        ValvilioRMA = 4194304L,
        BusinessDirectory = 8388608L,
        /// <summary>
        /// Each member is the next power of two, from Cart at bit 0 up to BusinessControl at bit
        /// 24, so the next free value is 33554432.
        /// </summary>
        BusinessControl = 16777216L,
    }
}
