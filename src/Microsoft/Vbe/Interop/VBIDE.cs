namespace Microsoft.Vbe.Interop
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [DefaultMember("Name"), TypeIdentifier, Guid("0002E16E-0000-0000-C000-000000000046"), ComImport]
    public interface _CodeModule
    {
        [DispId(0x60020007)]
        int CountOfLines { get; }

        /// <summary>
        /// Count defaults to 1, so a call with only StartLine removes a single line.
        /// </summary>
        [DispId(0x60020009)]
        void DeleteLines([In] int StartLine, [In, Optional, DefaultParameterValue(1)] int Count);
    }

    [Guid("BE39F3D5-1B13-11D0-887F-00A0C90F2744"), TypeIdentifier("0002e157-0000-0000-c000-000000000046", "Microsoft.Vbe.Interop.vbext_ComponentType")]
    public enum vbext_ComponentType
    {
        /// <summary>
        /// These values are fixed by the VBE type library. Keep the gap between 3 and 11.
        /// </summary>
        vbext_ct_StdModule = 1,
        vbext_ct_ClassModule = 2,
        vbext_ct_MSForm = 3,
        vbext_ct_ActiveXDesigner = 11,
        vbext_ct_Document = 100
    }
}
