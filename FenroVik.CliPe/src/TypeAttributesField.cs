/*
 * Exposes an Int32 type-attributes field as TypeAttributes and formats it as labelled lines:
 * visibility, layout, class semantics, special semantics, implementation, string formatting, class
 * initialization and additional flags. Groups with several possible values are masked and matched
 * in a switch. Single-bit flags are each tested and appended with a trailing space.
 */
using System;
using System.Text;

namespace FenroVik.CliPe
{
	/// <summary>
	/// The Int32-based <see cref="IField"/> that contains a <see cref="TypeAttributes"/> value.
	/// Meant to be used in metadata tables.
	/// </summary>
	public class TypeAttributesField : Int32Field, ITypedField<TypeAttributes>, IField, IFileContent
	{
		public new TypeAttributes Value
		{
			get
			{
				return (TypeAttributes)base.Value;
			}
		}

		public override string ToString()
		{
			StringBuilder r = new StringBuilder();
			r.Append("Visibility: ");

			// There is no default branch, so a masked value that matches no case leaves the label
			// with nothing after it.
			switch(Value & TypeAttributes.VisibilityMask)
			{
				case TypeAttributes.Public:
					r.Append("Public");
					break;
				case TypeAttributes.NotPublic:
					r.Append("NotPublic");
					break;
				case TypeAttributes.NestedPublic:
					r.Append("NestedPublic");
					break;
				case TypeAttributes.NestedPrivate:
					r.Append("NestedPrivate");
					break;
				case TypeAttributes.NestedFamily:
					r.Append("NestedFamily");
					break;
				case TypeAttributes.NestedAssembly:
					r.Append("NestedAssembly");
					break;
				case TypeAttributes.NestedFamilyAndAssembly:
					r.Append("NestedFamilyAndAssembly");
					break;
				// Matching the mask itself means every visibility bit is set, and that pattern is
				// printed as NestedFamilyOrAssembly.
				case TypeAttributes.VisibilityMask:
					r.Append("NestedFamilyOrAssembly");
					break;
			}

			r.AppendLine();
			r.Append("Class layout: ");

			switch(Value & TypeAttributes.LayoutMask)
			{
				// The NotPublic label is the case that prints AutoLayout here, as it prints Class
				// and AnsiClass in the later switches.
				case TypeAttributes.NotPublic:
					r.Append("AutoLayout");
					break;
				case TypeAttributes.SequentialLayout:
					r.Append("SequentialLayout");
					break;
				case TypeAttributes.ExplicitLayout:
					r.Append("ExplicitLayout");
					break;
			}

			r.AppendLine();
			r.Append("Class semantics: ");

			switch(Value & TypeAttributes.ClassSemanticsMask)
			{
				case TypeAttributes.NotPublic:
					r.Append("Class");
					break;
				// This case fires only when every class-semantics bit is set, and it is printed as
				// Interface.
				case TypeAttributes.ClassSemanticsMask:
					r.Append("Interface");
					break;
			}

			r.AppendLine();
			r.Append("Special semantics: ");

			if((Value & TypeAttributes.Abstract) != 0)
				r.Append("Abstract ");

			if((Value & TypeAttributes.Sealed) != 0)
				r.Append("Sealed ");

			if((Value & TypeAttributes.SpecialName) != 0)
				r.Append("SpecialName ");

			r.AppendLine();
			r.Append("Implementation: ");

			if((Value & TypeAttributes.Import) != 0)
				r.Append("Import ");

			if((Value & TypeAttributes.Serializable) != 0)
				r.Append("Serializable ");

			r.AppendLine();
			r.Append("String formatting: ");

			switch(Value & TypeAttributes.StringFormatMask)
			{
				case TypeAttributes.NotPublic:
					r.Append("AnsiClass");
					break;
				case TypeAttributes.UnicodeClass:
					r.Append("UnicodeClass");
					break;
				case TypeAttributes.AutoClass:
					r.Append("AutoClass");
					break;
				// As with visibility, having all string-format bits set prints CustomFormatClass.
				case TypeAttributes.StringFormatMask:
					r.Append("CustomFormatClass");
					break;
			}

			r.AppendLine();
			r.Append("Class Initialization: ");

			if((Value & TypeAttributes.BeforeFieldInit) != 0)
				r.Append("BeforeFieldInit ");

			r.AppendLine();
			r.Append("Additional Flags: ");

			if((Value & TypeAttributes.RtSpecialName) != 0)
				r.Append("RtSpecialName ");

			if((Value & TypeAttributes.HasSecurity) != 0)
				r.Append("HasSecurity ");

			// No AppendLine follows the last group, so the text ends with the additional flags or
			// their trailing space.
			return r.ToString();
		}
	}
}
