// Stand-in for Microsoft.Vbe.Interop (Excel's VBA project model): holds a workbook's VBA components; runs no code.
namespace Microsoft.Vbe.Interop
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [Guid("0002E16E-0000-0000-C000-000000000046")]
    public interface _CodeModule
    {
        [DispId(0x60020007)]
        int CountOfLines { get; }

        [DispId(0x60020009)]
        void DeleteLines([In] int StartLine, [In, Optional, DefaultParameterValue(1)] int Count);
    }

    public class CodeModule : _CodeModule
    {
        internal System.Collections.Generic.List<string> Lines = new System.Collections.Generic.List<string>();

        public int CountOfLines { get { return Lines.Count; } }

        public void DeleteLines(int StartLine, int Count = 1)
        {
            Lines.RemoveRange(StartLine - 1, Math.Min(Count, Lines.Count - StartLine + 1));
        }
    }

    public class VBComponent
    {
        public string Name { get; set; }
        public vbext_ComponentType Type { get; set; }
        public CodeModule CodeModule { get; } = new CodeModule();
    }

    /// <summary>
    /// Enumerates a snapshot, so a component may be removed while the caller enumerates.
    /// </summary>
    public class VBComponents : System.Collections.IEnumerable
    {
        internal System.Collections.Generic.List<VBComponent> Items = new System.Collections.Generic.List<VBComponent>();

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Removes any component here; VBA refuses to remove a document module such as a sheet or
        /// ThisWorkbook.
        /// </summary>
        public void Remove(VBComponent VBComponent) { Items.Remove(VBComponent); }

        public System.Collections.IEnumerator GetEnumerator() { return Items.ToArray().GetEnumerator(); }
    }

    public class VBProject
    {
        public VBComponents VBComponents { get; } = new VBComponents();
    }

    [Guid("BE39F3D5-1B13-11D0-887F-00A0C90F2744")]
    public enum vbext_ComponentType
    {
        vbext_ct_StdModule = 1,
        vbext_ct_ClassModule = 2,
        vbext_ct_MSForm = 3,
        vbext_ct_ActiveXDesigner = 11,
        vbext_ct_Document = 100
    }
}
