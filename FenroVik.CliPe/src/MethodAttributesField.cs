/*
 * Renders a 16-bit method attribute value as a five-line text report, with lines for visibility,
 * attributes, v-table layout, interop and additional flags. Masked groups go through a switch that
 * picks at most one name. Single-bit flags are tested one by one, so several names can share a
 * line, each followed by a space.
 */
using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the flags of a CLR method structure.
  /// </summary>
  public class MethodAttributesField : Int16Field, ITypedField<MethodAttributes> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new MethodAttributes Value {
      // Reads the two raw bytes through the Int16Field base and reinterprets them as the flag
      // enum; each use of Value below reads them again.
      get { return (MethodAttributes) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      StringBuilder value = new StringBuilder ();

      value.Append ("Visibility: ");
      // Only the bits under MemberAccessMask count here, so other flags in the same value don't
      // change the visibility name; a masked value that matches no case leaves the label with
      // nothing after it.
      switch (Value & MethodAttributes.MemberAccessMask) {
        case MethodAttributes.CompilerControlled:
          value.Append ("CompilerControlled");
          break;
        case MethodAttributes.Private:
          value.Append ("Private");
          break;
        case MethodAttributes.FamilyAndAssembly:
          value.Append ("FamilyAndAssembly");
          break;
        case MethodAttributes.Assembly:
          value.Append ("Assembly");
          break;
        case MethodAttributes.Family:
          value.Append ("Family");
          break;
        case MethodAttributes.FamilyOrAssembly:
          value.Append ("FamilyOrAssembly");
          break;
        case MethodAttributes.Public:
          value.Append ("Public");
          break;
      }
      value.AppendLine ();

      value.Append ("Attributes: ");
      // Each flag is tested on its own, so a value with both Static and Virtual set prints "Static
      // Virtual " on this line.
      if ((Value & MethodAttributes.Static) != 0) value.Append ("Static ");
      if ((Value & MethodAttributes.Final) != 0) value.Append ("Final ");
      if ((Value & MethodAttributes.Virtual) != 0) value.Append ("Virtual ");
      if ((Value & MethodAttributes.HideBySig) != 0) value.Append ("HideBySig ");
      if ((Value & MethodAttributes.Strict) != 0) value.Append ("Strict ");
      if ((Value & MethodAttributes.Abstract) != 0) value.Append ("Abstract ");
      if ((Value & MethodAttributes.SpecialName) != 0) value.Append ("SpecialName ");
      value.AppendLine ();

      value.Append ("V-table layout: ");
      // A masked value equal to CompilerControlled prints ReuseSlot and one equal to the whole
      // mask prints NewSlot; any other masked value prints nothing after the label.
      switch (Value & MethodAttributes.VtableLayoutMask) {
        case MethodAttributes.CompilerControlled:
          value.Append ("ReuseSlot");
          break;
        case MethodAttributes.VtableLayoutMask:
          value.Append ("NewSlot");
          break;
      }
      value.AppendLine ();

      value.Append ("Interop: ");
      if ((Value & MethodAttributes.PInvokeImpl) != 0) value.Append ("PInvokeImpl ");
      if ((Value & MethodAttributes.UnmanagedExport) != 0) value.Append ("UnmanagedExport ");
      value.AppendLine ();

      // This last line gets no trailing line break, so the string ends right after the last flag
      // name found, or after the label if none is set.
      value.Append ("Additional flags: ");
      if ((Value & MethodAttributes.RtSpecialName) != 0) value.Append ("RtSpecialName ");
      if ((Value & MethodAttributes.HasSecurity) != 0) value.Append ("HasSecurity ");
      if ((Value & MethodAttributes.RequireSecurityObject) != 0) value.Append ("RequireSecurityObject ");

      return value.ToString ();
    }

    #endregion
  }
}
