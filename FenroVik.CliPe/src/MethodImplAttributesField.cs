/*
 * Renders a 16-bit method implementation attribute value as three labelled lines: code type,
 * managed mask and implementation flags. The two masked groups each go through a switch that picks
 * at most one name. The implementation flags are tested one by one, each printed with a trailing
 * space.
 */
using System.Text;

namespace FenroVik.CliPe {
  /// <summary>
  /// Represents the flags of a CLR method implementation structure.
  /// </summary>
  public class MethodImplAttributesField : Int16Field, ITypedField<MethodImplAttributes> {
    #region Properties

    /// <summary>
    /// Gets the value of the structure.
    /// </summary>
    public new MethodImplAttributes Value {
      get { return (MethodImplAttributes) base.Value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a <see cref="string"/> that represents the structure.
    /// </summary>
    public override string ToString () {
      StringBuilder value = new StringBuilder ();

      value.Append ("Code Type: ");
      // A masked value equal to the whole CodeTypeMask is printed as Runtime; a masked value
      // matching no case leaves the label empty.
      switch (Value & MethodImplAttributes.CodeTypeMask) {
        case MethodImplAttributes.IL:
          value.Append ("IL");
          break;
        case MethodImplAttributes.Native:
          value.Append ("Native");
          break;
        case MethodImplAttributes.OptIL:
          value.Append ("OptIL");
          break;
        case MethodImplAttributes.CodeTypeMask:
          value.Append ("Runtime");
          break;
      }
      value.AppendLine ();

      value.Append ("Managed Mask: ");
      // A masked value equal to IL prints Managed and one equal to ManagedMask prints Unmanaged;
      // no other masked value prints a name.
      switch (Value & MethodImplAttributes.ManagedMask) {
        case MethodImplAttributes.ManagedMask:
          value.Append ("Unmanaged");
          break;
        case MethodImplAttributes.IL:
          value.Append ("Managed");
          break;
      }
      value.AppendLine ();

      // No line break follows this line, so the text ends after the last set flag or the bare
      // label.
      value.Append ("Implementation: ");
      if ((Value & MethodImplAttributes.ForwardRef) != 0) value.Append ("ForwardRef ");
      if ((Value & MethodImplAttributes.PreserveSig) != 0) value.Append ("PreserveSig ");
      if ((Value & MethodImplAttributes.InternalCall) != 0) value.Append ("InternalCall ");
      if ((Value & MethodImplAttributes.Synchronized) != 0) value.Append ("Synchronized ");
      if ((Value & MethodImplAttributes.NoInlining) != 0) value.Append ("NoInlining ");


      return value.ToString ();
    }

    #endregion
  }
}
