using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenroVik.CliPe;

namespace FenroVik.CliPeViewer
{
	/// <summary>
	/// Defines the string keys for the TreeNode images in a TreeView.
	/// </summary>
	public static class TreeNodeImageKeys
	{
		public const string UnknownFileType = "UnknownFileType";
		public const string ExeFileType = "ExeFileType";
		public const string DllFileType = "DllFileType";
		public const string NetModuleFileType = "NetModuleFileType";
		public const string FileHeader = "FileHeader";
		public const string Metadata = "Metadata";
		public const string Running = "Running";
		public const string Error = "Error";

		/// <summary>
		/// GetImageList registers images for exactly these keys, so any key assigned to a node's
		/// ImageKey must also be listed here or that node shows no image.
		/// </summary>
		public static readonly string[] AllKeys = new string[] {
			UnknownFileType,
			ExeFileType,
			DllFileType,
			NetModuleFileType,
			FileHeader,
			Metadata,
			Running,
			Error
		};
	}

	/// <summary>
	/// Builds the tree node used in the tree view.
	/// </summary>
	public class TreeNodeBuilder
	{
		/// <summary>
		/// Stored as the Tag of a placeholder node while a file is still being read, so other code
		/// can tell a placeholder from a finished file node by comparing the tag.
		/// </summary>
		public const string RunningNodeTag = "This node is under reading.";

		// Image provider is used to obtain the image with a given key.
		private ITreeNodeImageProvider _imageProvider;
		public ITreeNodeImageProvider ImageProvider
		{
			get
			{
				return this._imageProvider;
			}
			private set
			{
				this._imageProvider = value;
			}
		}

		private ImageList _imageList = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeNodeBuilder"/> class.
		/// </summary>
		/// <param name="imageProvider">Used to provide images for the tree nodes.</param>
		/// <exception cref="ArgumentNullException">If image provider is null.</exception>
		public TreeNodeBuilder(ITreeNodeImageProvider imageProvider)
		{
			// The provider is required up front because GetImageList calls it for every key and
			// has no fallback.
			if (imageProvider == null)
				throw new ArgumentNullException("imageProvider");

			this.ImageProvider = imageProvider;
		}

		/// <summary>
		/// Gets the image list which contains the images used by tree nodes.
		/// </summary>
		public ImageList GetImageList()
		{
			// The list is built on first request and then reused, so the image provider is queried
			// only once per key for the builder's lifetime.
			if (_imageList == null)
			{
				// Create the image list.
				_imageList = new ImageList();
				_imageList.ColorDepth = ColorDepth.Depth24Bit;
				// Fuchsia pixels in the provided images are drawn as transparent, so images must
				// use that colour for their background.
				_imageList.TransparentColor = Color.Fuchsia;

				// Add images into the image list.
				foreach (var key in TreeNodeImageKeys.AllKeys)
					_imageList.Images.Add(key, this.ImageProvider.GetImage(key));
			}

			return _imageList;
		}

		/// <summary>
		/// Creates a running node.
		/// </summary>
		/// <param name="filename">The opened file name.</param>
		public TreeNode CreateRunningNode(string filename)
		{
			// Only the file name part is shown; FileInfo does not touch the disk here, so a
			// missing file still produces the node.
			FileInfo fileInfo = new FileInfo(filename);

			var node = new TreeNode(string.Format("正在读取{0}...", fileInfo.Name));
			node.ImageKey = TreeNodeImageKeys.Running;
			node.SelectedImageKey = TreeNodeImageKeys.Running;
			node.Tag = RunningNodeTag;

			return node;
		}

		/// <summary>
		/// Builds the tree node representing a PE file.
		/// </summary>
		/// <param name="filename">The file name.</param>
		public TreeNode BuildPeFileNode(string filename)
		{
			FileInfo fileInfo = new FileInfo(filename);

			var rootNode = new TreeNode(fileInfo.Name);
			var fileType = TreeNodeImageKeys.UnknownFileType;

			// The icon is chosen by extension alone, compared case-insensitively, so ".EXE" and
			// ".exe" match; any other extension keeps the unknown icon even if the content is a
			// valid image.
			if (string.Compare(fileInfo.Extension, ".exe", true) == 0)
				fileType = TreeNodeImageKeys.ExeFileType;
			else if (string.Compare(fileInfo.Extension, ".dll", true) == 0)
				fileType = TreeNodeImageKeys.DllFileType;
			else if (string.Compare(fileInfo.Extension, ".netmodule", true) == 0)
				fileType = TreeNodeImageKeys.NetModuleFileType;

			rootNode.ImageKey = rootNode.SelectedImageKey = fileType;

			PeImage peImage = null;
			Exception peReadException = null;

			// Any exception from opening or parsing the file, including IO and access errors, is
			// caught here so an unreadable file still yields a root node instead of failing the
			// caller.
			try
			{
				peImage = OpenPeImage(filename);
			}
			catch (Exception ex)
			{
				// Reset explicitly so the null check below is the single test for failure,
				// whatever the call left behind before throwing.
				peImage = null;
				peReadException = ex;
			}

			// OpenPeImage either returns an image or throws, so a null image here always comes
			// with a captured exception; the message of that exception becomes the only child
			// node, and the root icon is switched to the error image so the failure shows even
			// when the node is collapsed.
			if (peImage == null)
			{
				var errorNode = new TreeNode(peReadException.Message);
				errorNode.ImageKey = errorNode.SelectedImageKey = TreeNodeImageKeys.Error;
				rootNode.Nodes.Add(errorNode);
				rootNode.ImageKey = rootNode.SelectedImageKey = TreeNodeImageKeys.Error;
				return rootNode;
			}

			// File Header
			var fileHeaderNode = BuildFileHeaderNode(peImage);
			rootNode.Nodes.Add(fileHeaderNode);

			// Metadata
			if (peImage.ClrHeader != null)
			{
				var metadataNode = BuildMetadataNode(peImage);
				rootNode.Nodes.Add(metadataNode);
			}

			// Record the data.
			rootNode.Tag = new PeFileNodeTag(fileInfo, peImage);

			return rootNode;
		}

		/// <summary>
		/// Builds the node for PE file header.
		/// </summary>
		/// <param name="image">The image object.</param>
		public TreeNode BuildFileHeaderNode(PeImage image)
		{
			// header node
			var fileHeaderNode = new TreeNode("文件头");
			fileHeaderNode.ImageKey = fileHeaderNode.SelectedImageKey = TreeNodeImageKeys.FileHeader;

			// sub nodes
			var dosHeaderNode = BuildDosHeaderNode(image.DosHeader);
			fileHeaderNode.Nodes.Add(dosHeaderNode);

			// This overload takes the PE file header and returns a leaf node; it is not a
			// recursive call to the image overload above.
			var peHeaderNode = BuildFileHeaderNode(image.PeHeader);
			fileHeaderNode.Nodes.Add(peHeaderNode);

			var peOptionalHeaderNode = BuildOptionalHeaderNode(image.OptionalHeader);
			fileHeaderNode.Nodes.Add(peOptionalHeaderNode);

			var dataDirectoriesNode = BuildDataDirectoriesNode(image.DataDirectories);
			fileHeaderNode.Nodes.Add(dataDirectoriesNode);

			var sectionHeadersNode = BuildSectionHeadersNode(image.SectionHeaders);
			fileHeaderNode.Nodes.Add(sectionHeadersNode);

			// Unlike the metadata subtree, the header list always gets a CLR entry: a null header
			// produces an error-styled placeholder node rather than being omitted.
			var clrHeaderNode = BuildClrHeaderNode(image.ClrHeader);
			fileHeaderNode.Nodes.Add(clrHeaderNode);

			return fileHeaderNode;
		}

		/// <summary>
		/// Builds the DOS header node.
		/// </summary>
		/// <param name="dosHeader">The DOS header.</param>
		public TreeNode BuildDosHeaderNode(ImageDosHeader dosHeader)
		{
			TreeNode node = new TreeNode("DOS头") { Tag = dosHeader };
			return node;
		}

		/// <summary>
		/// Builds the PE header node.
		/// </summary>
		/// <param name="fileHeader">The PE file header.</param>
		public TreeNode BuildFileHeaderNode(ImageFileHeader fileHeader)
		{
			TreeNode node = new TreeNode("PE头") { Tag = fileHeader };
			return node;
		}

		/// <summary>
		/// Builds the PE optional header node.
		/// </summary>
		/// <param name="optionalHeader">The PE optional header.</param>
		public TreeNode BuildOptionalHeaderNode(ImageOptionalHeader optionalHeader)
		{
			TreeNode node = new TreeNode("PE可选头") { Tag = optionalHeader };
			return node;
		}

		/// <summary>
		/// Builds the data directories node.
		/// </summary>
		/// <param name="dataDirectories">The data directories.</param>
		public TreeNode BuildDataDirectoriesNode(ImageDataDirectory[] dataDirectories)
		{
			TreeNode node = new TreeNode("数据目录") { Tag = dataDirectories };
			return node;
		}

		/// <summary>
		/// Builds the PE sections headers node.
		/// </summary>
		/// <param name="sectionHeaders">The section headers.</param>
		public TreeNode BuildSectionHeadersNode(ImageSectionHeader[] sectionHeaders)
		{
			TreeNode node = new TreeNode("节头") { Tag = sectionHeaders };
			return node;
		}

		/// <summary>
		/// Builds the CLR header node.
		/// </summary>
		/// <param name="clrHeader">The CLR header, maybe null.</param>
		public TreeNode BuildClrHeaderNode(ImageClrHeader clrHeader)
		{
			// A null header is expected for native images and is shown as a message node with the
			// error icon; it is not an exception.
			if (clrHeader != null)
			{
				TreeNode node = new TreeNode("CLR头") { Tag = clrHeader };
				return node;
			}

			TreeNode noClrHeaderNode = new TreeNode("未找到CLR头。");
			noClrHeaderNode.ImageKey = noClrHeaderNode.SelectedImageKey = TreeNodeImageKeys.Error;
			return noClrHeaderNode;
		}

		/// <summary>
		/// Builds the metadata node.
		/// </summary>
		/// <param name="image">The image object.</param>
		public TreeNode BuildMetadataNode(PeImage image)
		{
			// Node
			var metadataNode = new TreeNode("元数据");
			metadataNode.ImageKey = metadataNode.SelectedImageKey = TreeNodeImageKeys.Metadata;

			// Subnode
			var metadataRootNode = BuildMetadataRootNode(image.MetadataRoot);
			metadataNode.Nodes.Add(metadataRootNode);

			var streamHeaderNode = BuildStreamHeadersNode(image.StreamHeaders);
			metadataNode.Nodes.Add(streamHeaderNode);

			// Each heap stream is optional; a stream the image did not provide is left out of the
			// tree entirely rather than shown as empty.
			if (image.StringsStream != null)
			{
				var stringsStreamNode = BuildStringsStreamNode(image.StringsStream);
				metadataNode.Nodes.Add(stringsStreamNode);
			}

			if (image.UserStringsStream != null)
			{
				var userStringsStreamNode = BuildUserStringsStreamNode(image.UserStringsStream);
				metadataNode.Nodes.Add(userStringsStreamNode);
			}

			if (image.GuidStream != null)
			{
				var guidStreamNode = BuildGuidStreamNode(image.GuidStream);
				metadataNode.Nodes.Add(guidStreamNode);
			}

			if (image.BlobStream != null)
			{
				var blobStreamNode = BuildBlobStreamNode(image.BlobStream);
				metadataNode.Nodes.Add(blobStreamNode);
			}

			// The table stream node is created first and its header node is already its first
			// child, so the table nodes below are appended after that header.
			if (image.MetadataTableHeader != null)
			{
				var tableStreamNode = BuildTableStreamNode(image.MetadataTableHeader);
				metadataNode.Nodes.Add(tableStreamNode);

				// Child order follows this list, so the tables appear in this fixed sequence
				// regardless of which ones hold rows; every table gets a node, present or not.
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Module, image.ModuleTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.TypeRef, image.TypeRefTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.TypeDef, image.TypeDefTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.FieldPtr, image.FieldPtrTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Field, image.FieldTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MethodPtr, image.MethodPtrTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MethodDef, image.MethodDefTable));
				foreach (var methodDef in image.MethodDefinitions)
					tableStreamNode.LastNode.Nodes.Add(BuildMethodDefinitionNode(image, methodDef));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ParamPtr, image.ParamPtrTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Param, image.ParamTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.InterfaceImpl, image.InterfaceImplTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MemberRef, image.MemberRefTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Constant, image.ConstantTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.CustomAttribute, image.CustomAttributeTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.FieldMarshal, image.FieldMarshalTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.DeclSecurity, image.DeclSecurityTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ClassLayout, image.ClassLayoutTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.FieldLayout, image.FieldLayoutTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.StandAloneSig, image.StandAloneSigTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.EventMap, image.EventMapTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.EventPtr, image.EventPtrTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Event, image.EventTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.PropertyMap, image.PropertyMapTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.PropertyPtr, image.PropertyPtrTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Property, image.PropertyTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MethodSemantics, image.MethodSemanticsTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MethodImpl, image.MethodImplTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ModuleRef, image.ModuleRefTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.TypeSpec, image.TypeSpecTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ImplMap, image.ImplMapTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.FieldRva, image.FieldRvaTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.EncLog, image.EncLogTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.EncMap, image.EncMapTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.Assembly, image.AssemblyTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.AssemblyProcessor, image.AssemblyProcessorTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.AssemblyOS, image.AssemblyOSTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.AssemblyRef, image.AssemblyRefTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.AssemblyRefProcessor, image.AssemblyRefProcessorTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.AssemblyRefOS, image.AssemblyRefOSTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.File, image.FileTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ExportedType, image.ExportedTypeTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.ManifestResource, image.ManifestResourceTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.NestedClass, image.NestedClassTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.GenericParam, image.GenericParamTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.MethodSpec, image.MethodSpecTable));
				tableStreamNode.Nodes.Add(BuildTableNode(MetadataTable.GenericParamConstraint, image.GenericParamConstraintTable));

			}

			return metadataNode;
		}

		/// <summary>
		/// Builds a method definition node.
		/// </summary>
		/// <param name="peImage">The PE image object.</param>
		/// <param name="methodDef">The data structure of the method definition.</param>
		public TreeNode BuildMethodDefinitionNode(PeImage peImage, KeyValuePair<MethodDefTableItem, MethodDefinition> methodDef)
		{
			// The label shows the method RVA as eight hex digits followed by the name resolved
			// through the image, e.g. an RVA of 0x2050 gives "[0x00002050] Main". Resolving the name
			// needs the same image the row came from.
			string methodName = string.Format("[0x{0:X8}] {1}", methodDef.Key.Rva.Value, methodDef.Key.Name.GetReferencedStructure(peImage).ToString());
			var methodNode = new TreeNode(methodName);

			var methodHeaderNode = BuildMethodHeaderNode(methodDef.Value.MethodHeader);
			methodNode.Nodes.Add(methodHeaderNode);

			var methodILNode = BuildMethodILNode(methodDef.Value.MethodIL);
			methodNode.Nodes.Add(methodILNode);

			// Data sections are optional in a method body; a null or empty array adds no node
			// rather than an empty one.
			if (methodDef.Value.DataSections != null && methodDef.Value.DataSections.Length > 0)
			{
				var methodDataSectionsNode = BuildMethodDataSectionsNode(methodDef.Value.DataSections);
				methodNode.Nodes.Add(methodDataSectionsNode);
			}

			return methodNode;
		}

		/// <summary>
		/// Builds the method definition's data sections node.
		/// </summary>
		/// <param name="methodDataSections">The method definition's data sections.</param>
		public TreeNode BuildMethodDataSectionsNode(MethodDataSection[] methodDataSections)
		{
			var dataSectionsNode = new TreeNode("数据节") { Tag = methodDataSections };

			foreach (var dataSection in methodDataSections)
			{
				var dataSectionNode = BuildDataSectionNode(dataSection);
				dataSectionsNode.Nodes.Add(dataSectionNode);
			}

			return dataSectionsNode;
		}

		/// <summary>
		/// Builds a data section's node.
		/// </summary>
		/// <param name="dataSection">A method definition's data section.</param>
		public TreeNode BuildDataSectionNode(MethodDataSection dataSection)
		{
			var dataSectionNode = new TreeNode("数据节") { Tag = dataSection };

			var sectionHeaderNode = BuildDataSectionHeaderNode(dataSection.SectionHeader);
			dataSectionNode.Nodes.Add(sectionHeaderNode);

			var ehClausesNode = BuildEHClausesNode(dataSection.EHClauseEntries);
			dataSectionNode.Nodes.Add(ehClausesNode);

			return dataSectionNode;
		}

		/// <summary>
		/// Builds a method definition's exception handler clause node.
		/// </summary>
		/// <param name="exceptionHandlerClause">The exception handler clauses.</param>
		public TreeNode BuildEHClausesNode(ExceptionHandlerClause[] exceptionHandlerClause)
		{
			var ehClausesNode = new TreeNode("异常处理") { Tag = exceptionHandlerClause };
			return ehClausesNode;
		}

		/// <summary>
		/// Builds a method data section header node.
		/// </summary>
		/// <param name="methodSectionHeader">The method data section header.</param>
		public TreeNode BuildDataSectionHeaderNode(MethodSectionHeader methodSectionHeader)
		{
			var dataSectionHeader = new TreeNode("数据节头") { Tag = methodSectionHeader };
			return dataSectionHeader;
		}

		/// <summary>
		/// Builds a method definition header node.
		/// </summary>
		/// <param name="methodHeader">The method header.</param>
		public TreeNode BuildMethodHeaderNode(MethodHeader methodHeader)
		{
			var methodHeaderNode = new TreeNode("方法头") { Tag = methodHeader };
			return methodHeaderNode;
		}

		/// <summary>
		/// Builds a method definition IL code node.
		/// </summary>
		/// <param name="methodIL">The method IL code.</param>
		public TreeNode BuildMethodILNode(MethodIL methodIL)
		{
			var methodILNode = new TreeNode("IL代码") { Tag = methodIL };
			return methodILNode;
		}

		/// <summary>
		/// Build a metadata root node.
		/// </summary>
		/// <param name="metadataRoot">The metadata root.</param>
		public TreeNode BuildMetadataRootNode(MetadataRoot metadataRoot)
		{
			var metadataRootNode = new TreeNode("元数据根") { Tag = metadataRoot };
			return metadataRootNode;
		}

		/// <summary>
		/// Build a stream headers node.
		/// </summary>
		/// <param name="streamHeaders">The stream headers.</param>
		public TreeNode BuildStreamHeadersNode(StreamHeader[] streamHeaders)
		{
			var streamHeadersNode = new TreeNode("流头") { Tag = streamHeaders };
			return streamHeadersNode;
		}

		/// <summary>
		/// Build the node of #Strings stream items.
		/// </summary>
		/// <param name="items">The items of #Strings stream an entries.</param>
		public TreeNode BuildStringsStreamNode(StringsStreamItem[] items)
		{
			var stringsStreamNode = new TreeNode("#Strings流") { Tag = items };
			return stringsStreamNode;
		}

		/// <summary>
		/// Build the node of #US stream items.
		/// </summary>
		/// <param name="items">The items of #US stream an entries.</param>
		public TreeNode BuildUserStringsStreamNode(UserStringsStreamItem[] items)
		{
			var userStringsStreamNode = new TreeNode("#US流") { Tag = items };
			return userStringsStreamNode;
		}

		/// <summary>
		/// Build the node of #GUID stream items.
		/// </summary>
		/// <param name="items">The items of #GUID stream an entries.</param>
		public TreeNode BuildGuidStreamNode(GuidStreamItem[] items)
		{
			var guidStreamNode = new TreeNode("#GUID流") { Tag = items };
			return guidStreamNode;
		}

		/// <summary>
		/// Build the node of #Blob stream items.
		/// </summary>
		/// <param name="items">The items of #Blob stream an entries.</param>
		public TreeNode BuildBlobStreamNode(BlobStreamItem[] items)
		{
			var blobStreamNode = new TreeNode("#Blob流") { Tag = items };
			return blobStreamNode;
		}

		/// <summary>
		/// Build the node of #~ stream.
		/// </summary>
		/// <param name="header">The metadata table header.</param>
		public TreeNode BuildTableStreamNode(MetadataTableHeader header)
		{
			var tableHeaderNode = BuildTableHeaderNode(header);

			var tableStreamNode = new TreeNode("#~流");
			tableStreamNode.Nodes.Add(tableHeaderNode);

			return tableStreamNode;
		}

		/// <summary>
		/// Build the node of table header.
		/// </summary>
		/// <param name="header">The metadata table header.</param>
		public TreeNode BuildTableHeaderNode(MetadataTableHeader header)
		{
			var tableHeaderNode = new TreeNode("元数据表头") { Tag = header };
			return tableHeaderNode;
		}

		public TreeNode BuildTableNode(MetadataTable table, ICollection<TableItemStructure> items)
		{
			// A null collection means the table is absent from the stream and is counted as 0, the
			// same label as a present but empty table; the grey fore colour is what tells the two
			// apart.
			int count = items == null ? 0 : items.Count;

			// The index is printed as two hex digits, e.g. table index 2 named TypeDef with 5 rows
			// gives "[0x02] TypeDef (5)".
			var tableNode = new TreeNode(string.Format("[0x{0:X2}] {1} ({2})", table.Index, table.Name, count))
			{
				ForeColor = items == null ? SystemColors.ControlDark : SystemColors.WindowText,
				Tag = items
			};

			return tableNode;
		}

		/// <summary>
		/// Opens the PE image in a file stream and returns the PE image object.
		/// </summary>
		/// <param name="filename">The PE (CLR) file.</param>
		private PeImage OpenPeImage(string filename)
		{
			// The file is opened read-only, and both the stream and the reader are disposed before
			// returning, so the parsed image must not rely on the stream after Read completes.
			using (FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read))
			{
				using (BinaryReader reader = new BinaryReader(input))
				{
					PeImage peImage = new PeImage();
					peImage.Read(reader);
					return peImage;
				}
			}
		}
	}

	/// <summary>
	/// Interface to represents the image provider used by <see cref="TreeNodeBuilder"/>.
	/// </summary>
	public interface ITreeNodeImageProvider
	{
		/// <summary>
		/// Gets the image of the given key.
		/// </summary>
		Image GetImage(string key);
	}
}
