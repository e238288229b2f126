// The XmlDoc unit's types that the first commit uses and does not declare.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	// The child elements of one tag (ItemTag in ItemNS) of the node that hosts the collection.
	[TUnitNameAttribute("Borland.Vcl.XmlDoc")]
	public class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
	{
		internal Type FItemInterface;
		/// <summary>
		/// Together with FItemNS this is what IsCollectionItem matches child elements against.
		/// </summary>
		internal string FItemTag;
		internal string FItemNS;

		public TXMLNodeCollection(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
			: base(ADOMNode, AParentNode, OwnerDoc)
		{
		}

		protected internal Type ItemInterface
		{
			get { return FItemInterface; }
			set { FItemInterface = value; }
		}

		protected internal string ItemTag
		{
			get { return FItemTag; }
			set { FItemTag = value; }
		}

		protected internal string ItemNS
		{
			get { return FItemNS; }
			set { FItemNS = value; }
		}

		protected internal virtual bool IsCollectionItem(IXMLNode Node)
		{
			// Only elements count, so item indexes differ from child indexes: in children
			// [comment, item, text, item] the items at child indexes 1 and 3 are items 0 and 1.
			return Node.NodeType == TNodeType.ntElement && XmlDom.NodeMatches(Node.DOMNode, ItemTag, ItemNS);
		}

		// The index among the items of a child, or -1.
		private int ItemIndex(IXMLNode Node)
		{
			// Counts only the items before Node; Node is compared by reference, and -1 means it is
			// not an item child.
			int Result = 0;
			IXMLNodeList List = ChildNodes;
			for (int I = 0; I < List.Count; I++)
			{
				IXMLNode Child = List.Get(I);
				if (IsCollectionItem(Child))
				{
					if (Child == Node)
						return Result;
					Result++;
				}
			}
			return -1;
		}

		private IXMLNode GetItem(int Index)
		{
			IXMLNodeList List = ChildNodes;
			for (int I = 0; I < List.Count; I++)
			{
				IXMLNode Child = List.Get(I);
				// Index is compared before it is decremented: for Index 2 the tests read 2, 1,
				// then 0 on the third item, which is returned. A negative Index never reaches
				// zero.
				if (IsCollectionItem(Child) && Index-- == 0)
					return Child;
			}
			// Reached for a negative Index or one past the last item.
			throw new ArgumentOutOfRangeException("Index");
		}

		int IXMLNodeCollection.Count
		{
			get
			{
				// Each read walks every child, so the cost grows with the number of children, not
				// of items.
				int Result = 0;
				IXMLNodeList List = ChildNodes;
				for (int I = 0; I < List.Count; I++)
					if (IsCollectionItem(List.Get(I)))
						Result++;
				return Result;
			}
		}

		IXMLNode IXMLNodeCollection.this[int Index]
		{
			get { return GetItem(Index); }
		}

		void IXMLNodeCollection.Clear()
		{
			IXMLNodeList List = ChildNodes;
			// BeginUpdate and EndUpdate only move TXMLNodeList's UpdateCount; the finally keeps
			// that count balanced if a Delete throws.
			List.BeginUpdate();
			try
			{
				// Going from the end means each deletion shifts only indexes already visited.
				for (int I = List.Count - 1; I >= 0; I--)
					if (IsCollectionItem(List.Get(I)))
						List.Delete(I);
			}
			finally
			{
				List.EndUpdate();
			}
		}

		void IXMLNodeCollection.Delete(int Index)
		{
			// GetItem turns the item index into the node, which is then removed by reference.
			ChildNodes.Remove(GetItem(Index));
		}

		int IXMLNodeCollection.Remove(IXMLNode Node)
		{
			// The index is taken first, since ItemIndex cannot find the node once it is removed.
			int Result = ItemIndex(Node);
			ChildNodes.Remove(Node);
			return Result;
		}

		// The class reference of TXMLNodeCollection.
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class XmlNodeCollectionFactory : TXMLNodeClass
		{
			public XmlNodeCollectionFactory()
			{
				// The inherited CreateInstance therefore builds a TXMLNodeCollection through its
				// three-argument constructor.
				FInstanceTypeHandle = typeof(TXMLNodeCollection).TypeHandle;
			}

			// A collection hosted by HostNode: it stands on the host's DOM node and shares its child list.
			public virtual object CreateChildInstance(TXMLNode HostNode, TXMLNode.NodeCreateOptions Options)
			{
				TXMLNode Result = (TXMLNode)CreateInstance(HostNode.DOMNode, HostNode.ParentNode, HostNode.OwnerDocument);
				// The link goes both ways: Result points at its host, and AddHostedNode records
				// Result with the host.
				Result.HostNode = HostNode;
				HostNode.AddHostedNode(Result);
				return Result;
			}
		}
	}

	// An XML document: a DOM document (System.Xml through ClrXmlDom) and the TXMLNode tree over it.
	[TUnitNameAttribute("Borland.Vcl.XmlDoc")]
	public class TXMLDocument : System.ComponentModel.Component, IXMLDocument
	{
		/// <summary>
		/// A null FDOMDocument means inactive: Active is nothing more than this field being
		/// non-null.
		/// </summary>
		internal IDOMDocument FDOMDocument;
		/// <summary>
		/// Built on first use by Node and dropped when the document becomes inactive.
		/// </summary>
		internal TXMLNode FDocumentNode;
		/// <summary>
		/// Chooses where LoadData reads from when the document becomes active.
		/// </summary>
		internal TXMLDocumentSource FDocSource;
		internal string FFileName = "";
		internal bool FModified;
		internal string FNodeIndentStr;
		internal TXMLDocOptions FOptions;
		internal TParseOptions FParseOptions;
		/// <summary>
		/// Counter behind GeneratePrefix; reset to 0 on deactivation, so prefixes start again at
		/// ns1.
		/// </summary>
		internal int FPrefixID;
		/// <summary>
		/// Set only for the duration of LoadFromStream.
		/// </summary>
		internal TStream FSrcStream;
		internal string FXMLData = "";
		internal TStringList FXMLStrings;
		internal TAsyncEventHandler FOnAsyncLoad;

		public TXMLDocument(System.ComponentModel.Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			FXMLStrings = new TStringList();
			FNodeIndentStr = XmlDoc.DefaultNodeIndent;
			FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull | TXMLDocOptions.doAutoPrefix
				| TXMLDocOptions.doNamespaceDecl;
		}

		private IDOMPersist DOMPersist
		{
			// A DOM document that does not implement IDOMPersist makes this cast throw
			// InvalidCastException.
			get { return (IDOMPersist)FDOMDocument; }
		}

		private void CheckActive()
		{
			// Members that need the DOM document call this first, so they report SNotActive
			// through XmlDoc.XMLDocError.
			if (FDOMDocument == null)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNotActive"));
		}

		private void SetActive(bool Value)
		{
			// Setting the same state does nothing, so Active = true on an active document does not
			// reload it.
			if (Value == Active)
				return;
			if (Value)
			{
				// A fresh empty document is made on each activation, before LoadData fills it.
				FDOMDocument = ((IDOMImplementation)new TCLRDOMImplementation(new System.Xml.XmlImplementation())).createDocument("", "", null);
				try
				{
					// IDOMParseOptions: the CLR document takes the options itself.
					TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
					if (Doc != null)
					{
						// The options are set before LoadData, because the parser reads them when
						// it loads.
						Doc.set_async((FParseOptions & TParseOptions.poAsyncLoad) != 0);
						Doc.set_preserveWhiteSpace((FParseOptions & TParseOptions.poPreserveWhiteSpace) != 0);
						Doc.set_resolveExternals((FParseOptions & TParseOptions.poResolveExternals) != 0);
						Doc.set_validate((FParseOptions & TParseOptions.poValidateOnParse) != 0);
					}
					// The handler is installed only when the document loads asynchronously and a
					// handler has been given.
					if ((FParseOptions & TParseOptions.poAsyncLoad) != 0 && FOnAsyncLoad != null)
						DOMPersist.set_OnAsyncLoad(this, FOnAsyncLoad);
					LoadData();
				}
				catch
				{
					// Any failure leaves the document inactive before the exception goes on, so
					// Active reads false after a failed load.
					FDocumentNode = null;
					FDOMDocument = null;
					throw;
				}
			}
			else
			{
				// Auto-save runs before FDOMDocument is cleared, since both SaveToFile and
				// GetXMLText need the live document; with no file name the text goes into the XML
				// strings.
				if ((FOptions & TXMLDocOptions.doAutoSave) != 0 && FModified)
				{
					if (FFileName != "")
						SaveToFile(FFileName);
					else
						FXMLStrings.Text = GetXMLText();
				}
				// The node tree is told through ClearDocumentRef before the document drops its
				// references to it.
				if (FDocumentNode != null)
					FDocumentNode.ClearDocumentRef();
				FModified = false;
				FDocumentNode = null;
				FDOMDocument = null;
				FPrefixID = 0;
			}
		}

		private bool LoadXMLData(string Data)
		{
			// The text is already decoded: an encoding other than a Unicode one would mislead the parser.
			XmlDoc.CheckEncoding(ref Data, XmlDoc.UnicodeEncodingNames);
			return DOMPersist.loadxml(Data);
		}

		private void LoadData()
		{
			// Status starts true, so xdsNone, empty XML strings or empty XML data leave an empty
			// document without error.
			bool Status = true;
			switch (FDocSource)
			{
				case TXMLDocumentSource.xdsFile:
					Status = DOMPersist.load(FFileName);
					break;
				case TXMLDocumentSource.xdsStream:
					Status = DOMPersist.loadFromStream(FSrcStream);
					break;
				case TXMLDocumentSource.xdsXMLProperty:
					if (FXMLStrings.Count > 0)
						Status = LoadXMLData(FXMLStrings.Text);
					break;
				case TXMLDocumentSource.xdsXMLData:
					if (!string.IsNullOrEmpty(FXMLData))
						Status = LoadXMLData(FXMLData);
					break;
			}
			// A CLR document reports the parser's reason and line number; any other document gets
			// a general message.
			if (!Status)
			{
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				if (Doc != null)
					XmlDoc.XMLDocError(Doc.get_reason() + Environment.NewLine + "Line: " + Doc.get_line().ToString());
				else
					XmlDoc.XMLDocError("Invalid XML document");
			}
			// A freshly loaded document starts unmodified.
			FModified = false;
		}

		private string GetXMLText()
		{
			// A CLR-backed document gives its text through OuterXml; any other is saved to memory
			// and read back.
			XmlNodeRef CLRRef = FDOMDocument as XmlNodeRef;
			if (CLRRef != null)
				return CLRRef.GetXMLDOMNode().OuterXml;
			MemoryStream Stream = new MemoryStream();
			DOMPersist.saveToStream(Stream);
			Stream.Position = 0;
			// StreamReader picks the encoding from a byte order mark and reads UTF-8 when there is
			// none.
			return new StreamReader(Stream, true).ReadToEnd();
		}

		// Marks the document modified once a node change is done.
		protected internal virtual void DoNodeChange(IXMLNode Node, TNodeChange ChangeType, bool BeforeOperation)
		{
			// Calls made before an operation are ignored; only the call after it sets FModified.
			if (!BeforeOperation)
				FModified = true;
		}

		public bool Active
		{
			get { return FDOMDocument != null; }
			set { SetActive(value); }
		}

		public int AsyncLoadState
		{
			// 0 when the document is inactive.
			get { return Active ? DOMPersist.asyncLoadState() : 0; }
		}

		public IXMLNodeList ChildNodes
		{
			// Goes through Node, so it needs an active document.
			get { return Node.ChildNodes; }
		}

		public IXMLNode DocumentElement
		{
			get
			{
				IXMLNodeList List = Node.ChildNodes;
				// The scan runs from the end, so the last element child is returned; null when
				// there is none.
				for (int I = List.Count - 1; I >= 0; I--)
					if (List.Get(I).NodeType == TNodeType.ntElement)
						return List.Get(I);
				return null;
			}
			set
			{
				// The new element takes the old one's position, or is appended when there was
				// none.
				IXMLNode OldElement = DocumentElement;
				if (OldElement != null)
					Node.ChildNodes.ReplaceNode(OldElement, value);
				else
					Node.ChildNodes.Add(value);
			}
		}

		// The document node.
		public IXMLNode Node
		{
			get
			{
				CheckActive();
				// Built once and reused until the document becomes inactive.
				if (FDocumentNode == null)
					FDocumentNode = new TXMLNode(FDOMDocument, null, this);
				return FDocumentNode;
			}
		}

		public IDOMDocument DOMDocument
		{
			get { return FDOMDocument; }
			set
			{
				// The old document is deactivated first, with auto-save, then the new one is
				// adopted; that makes Active true without LoadData running.
				if (value != FDOMDocument)
				{
					SetActive(false);
					FDOMDocument = value;
				}
			}
		}

		// The prolog (the XML declaration) is kept by the CLR document.
		public string Encoding
		{
			get
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				// Empty when the document is not a CLR document or has no encoding set.
				return Doc != null ? Doc.get_Encoding() ?? "" : "";
			}
			set
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				if (Doc != null)
					Doc.set_Encoding(value);
			}
		}

		public string FileName
		{
			get { return FFileName; }
			set
			{
				// A new name deactivates the document; null becomes "", whose source is xdsNone,
				// and nothing is loaded until Active is set.
				if (value != FFileName)
				{
					SetActive(false);
					FFileName = value ?? "";
					FDocSource = FFileName != "" ? TXMLDocumentSource.xdsFile : TXMLDocumentSource.xdsNone;
				}
			}
		}

		public bool Modified
		{
			get { return FModified; }
		}

		public string NodeIndentStr
		{
			get { return FNodeIndentStr; }
			set { FNodeIndentStr = value; }
		}

		public TXMLDocOptions Options
		{
			get { return FOptions; }
			set { FOptions = value; }
		}

		// Taken by the DOM document when the document becomes active.
		public TParseOptions ParseOptions
		{
			get { return FParseOptions; }
			set { FParseOptions = value; }
		}

		// The location of the schema the document element names (xsi:noNamespaceSchemaLocation or xsi:schemaLocation).
		public string SchemaRef
		{
			get
			{
				const string XMLSchemaInstURI = "http://www.w3.org/2001/XMLSchema-instance";
				IXMLNode Element = DocumentElement;
				if (Element == null)
					return "";
				// Convert.ToString turns a missing attribute into "", which lets the
				// schemaLocation fallback run.
				string Result = Convert.ToString(Element.GetAttributeNS("noNamespaceSchemaLocation", XMLSchemaInstURI));
				if (Result == "")
				{
					string SchemaLocation = Convert.ToString(Element.GetAttributeNS("schemaLocation", XMLSchemaInstURI));
					int SpacePos = SchemaLocation.IndexOf(' ');
					if (SpacePos >= 0)
						Result = SchemaLocation.Substring(SpacePos + 1);
				}
				return Result;
			}
		}

		public string StandAlone
		{
			get
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				return Doc != null ? Doc.get_Standalone() ?? "" : "";
			}
			set
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				if (Doc != null)
					Doc.set_Standalone(value);
			}
		}

		public string Version
		{
			get
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				return Doc != null ? Doc.get_Version() ?? "" : "";
			}
			set
			{
				CheckActive();
				TCLRDOMDocument Doc = FDOMDocument as TCLRDOMDocument;
				if (Doc != null)
					Doc.set_Version(value);
			}
		}

		// The text of the document: the active document's, or the text it is to be loaded from.
		public TStrings XML
		{
			get
			{
				// While active the strings are refreshed from the live document; while inactive
				// they hold the text last assigned.
				if (Active)
					FXMLStrings.Text = GetXMLText();
				return FXMLStrings;
			}
			set
			{
				// Setting the text deactivates the document, with auto-save, and does not load it
				// again; empty text sets the source to xdsNone.
				SetActive(false);
				FXMLStrings.Assign(value);
				FDocSource = FXMLStrings.Count > 0 ? TXMLDocumentSource.xdsXMLProperty : TXMLDocumentSource.xdsNone;
			}
		}

		public IXMLNode AddChild(string TagName)
		{
			return Node.AddChild(TagName, -1);
		}

		public IXMLNode AddChild(string TagName, string NamespaceURI)
		{
			return Node.AddChild(TagName, NamespaceURI, false, -1);
		}

		public IXMLNode CreateElement(string TagOrData, string NamespaceURI)
		{
			CheckActive();
			// The node has no parent, so it is in no tree until it is added to one.
			return new TXMLNode(XmlDoc.CreateDOMNode(FDOMDocument, TagOrData, TNodeType.ntElement, NamespaceURI), null, this);
		}

		public IXMLNode CreateNode(string NameOrData, [DefaultParameterValue(TNodeType.ntElement)] TNodeType NodeType, [DefaultParameterValue("")] string AddlData)
		{
			CheckActive();
			return new TXMLNode(XmlDoc.CreateDOMNode(FDOMDocument, NameOrData, NodeType, AddlData), null, this);
		}

		// A namespace prefix ("ns1", "ns2", ...) that Node does not use yet.
		public string GeneratePrefix(IXMLNode Node)
		{
			string Result;
			do
			{
				// The counter rises before use, so the first call gives "ns1"; prefixes that Node
				// already resolves are skipped, and the counter carries on across calls. If ns1 is
				// in scope, the first call returns "ns2".
				FPrefixID++;
				Result = "ns" + FPrefixID.ToString();
			}
			while (!string.IsNullOrEmpty(Node.FindNamespaceURI(Result)));
			return Result;
		}

		public bool IsEmptyDoc()
		{
			// True when inactive or when the DOM document has no children.
			return FDOMDocument == null || !FDOMDocument.hasChildNodes();
		}

		public void LoadFromFile(string AFileName)
		{
			SetActive(false);
			// An empty or null name keeps the file name already set.
			if (!string.IsNullOrEmpty(AFileName))
				FFileName = AFileName;
			FDocSource = TXMLDocumentSource.xdsFile;
			SetActive(true);
		}

		// The parser finds the encoding itself (byte order mark or declaration).
		public void LoadFromStream(TStream Stream, [DefaultParameterValue(TXMLEncodingType.xetUnknown)] TXMLEncodingType EncodingType)
		{
			SetActive(false);
			FSrcStream = Stream;
			try
			{
				FDocSource = TXMLDocumentSource.xdsStream;
				SetActive(true);
			}
			finally
			{
				// Source and stream are reset even on success, so Refresh does not try to reload
				// from a stream that may be gone; the document stays active.
				FSrcStream = null;
				FDocSource = TXMLDocumentSource.xdsNone;
			}
		}

		public void LoadFromXML(AnsiString XML)
		{
			LoadFromXML((string)XML);
		}

		public void LoadFromXML(string XML)
		{
			SetActive(false);
			FXMLData = XML;
			try
			{
				FDocSource = TXMLDocumentSource.xdsXMLData;
				SetActive(true);
			}
			finally
			{
				// As with streams, the text and source are cleared once loading ends, whatever its
				// outcome.
				FXMLData = "";
				FDocSource = TXMLDocumentSource.xdsNone;
			}
		}

		// Loads the document again from its file or its XML text.
		public void Refresh()
		{
			// Only file and XML-property sources are reloaded; after LoadFromStream or LoadFromXML
			// the source is xdsNone, and Refresh does nothing.
			if (Active && (FDocSource == TXMLDocumentSource.xdsFile || FDocSource == TXMLDocumentSource.xdsXMLProperty))
			{
				SetActive(false);
				SetActive(true);
			}
		}

		public void Resync()
		{
			if (FDocumentNode != null)
				FDocumentNode.Resync();
		}

		public void SaveToFile(string AFileName)
		{
			CheckActive();
			// An empty name falls back to FFileName; afterwards the document counts as unmodified.
			DOMPersist.save(string.IsNullOrEmpty(AFileName) ? FFileName : AFileName);
			FModified = false;
		}

		public void SaveToStream(TStream Stream)
		{
			CheckActive();
			// Unlike SaveToFile, this leaves Modified as it was.
			DOMPersist.saveToStream(Stream);
		}

		// The bytes as the document saves them, in its own encoding.
		public void SaveToXML(ref AnsiString XML)
		{
			CheckActive();
			MemoryStream Stream = new MemoryStream();
			DOMPersist.saveToStream(Stream);
			// The stream's bytes are taken as they are, with no decoding.
			XML = new AnsiString(Stream.ToArray());
		}

		public void SaveToXML(ref string XML)
		{
			CheckActive();
			XML = GetXMLText();
		}

		// Used when the document loads asynchronously (poAsyncLoad).
		public void SetOnAsyncLoad(TAsyncEventHandler Value)
		{
			// SetActive reads the handler only when it activates, so a new handler takes effect at
			// the next activation.
			FOnAsyncLoad = Value;
		}
	}

	[TUnitNameAttribute("Borland.Vcl.XmlDoc")]
	public class EXMLDocError : Exception
	{
		public EXMLDocError(string Msg) : base(Msg) { }

		// Exception.CreateFmt: an exception of the class Self stands for, with Msg formatted with Args.
		public static Exception CreateFmt(EXMLDocErrorFactory Self, string Msg, params object[] Args)
		{
			// Self chooses the exception class; SysUtils.Format fills Msg's placeholders from Args
			// first.
			return (Exception)Self.CreateInstance(SysUtils.Format(Msg, Args));
		}

		// The class reference of EXMLDocError.
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class EXMLDocErrorFactory : ClassReference
		{
			// The class XMLDocError raises its formatted messages with.
			public static readonly EXMLDocErrorFactory MessageFormat = new EXMLDocErrorFactory();

			public EXMLDocErrorFactory()
			{
				FInstanceTypeHandle = typeof(EXMLDocError).TypeHandle;
			}
		}
	}

	// The child or attribute nodes of a node. Each change is told to the owner (NotificationProc) before and after
	// it is made, so that the DOM follows the list.
	[TUnitNameAttribute("Borland.Vcl.XmlDoc")]
	public class TXMLNodeList : IXMLNodeList
	{
		/// <summary>
		/// Used by the name-only overloads of Delete, FindNode and IndexOf.
		/// </summary>
		internal string FDefaultNamespaceURI;
		internal List<IXMLNode> FList;
		internal TNodeListNotification FNotificationProc;
		internal TXMLNode FOwner;
		/// <summary>
		/// Only BeginUpdate and EndUpdate change this counter; UpdateCount reads it.
		/// </summary>
		internal int FUpdateCount;

		public TXMLNodeList(TXMLNode Owner, string DefaultNamespaceURI, TNodeListNotification NotificationProc)
		{
			FList = new List<IXMLNode>();
			FOwner = Owner;
			FNotificationProc = NotificationProc;
			FDefaultNamespaceURI = DefaultNamespaceURI;
		}

		protected internal List<IXMLNode> List
		{
			get { return FList; }
		}

		protected internal IXMLNode DoNotify(TNodeListOperation Operation, IXMLNode Node, object IndexOrName, bool BeforeOperation)
		{
			// The handler may replace the node through ref; this result is used for nlCreateNode.
			IXMLNode Result = Node;
			if (FNotificationProc != null)
				FNotificationProc(Operation, ref Result, IndexOrName, BeforeOperation);
			return Result;
		}

		protected internal int InternalInsert(int Index, IXMLNode Node)
		{
			int Result;
			// Both notifications get the index as passed, -1 for an append, not the position the
			// node ends up at.
			DoNotify(TNodeListOperation.nlInsert, Node, Index, true);
			if (Index != -1)
			{
				// List.Insert throws ArgumentOutOfRangeException for an index above Count or below
				// zero.
				FList.Insert(Index, Node);
				Result = Index;
			}
			else
			{
				FList.Add(Node);
				Result = FList.Count - 1;
			}
			DoNotify(TNodeListOperation.nlInsert, Node, Index, false);
			return Result;
		}

		public int Count
		{
			get { return FList.Count; }
		}

		// A node by its index (an ordinal) or by its name; an unknown name creates the node when the document
		// has doNodeAutoCreate.
		[System.Runtime.CompilerServices.IndexerName("Nodes")]
		public IXMLNode this[object IndexOrName]
		{
			get
			{
				TypeCode Code = Convert.GetTypeCode(IndexOrName);
				// Integer types are indexes and anything else is a name: 2 gives the third node,
				// "item" the first node named item, and a double 2.0 is looked up as a name.
				if (Code >= TypeCode.SByte && Code <= TypeCode.UInt64)
					return Get(Convert.ToInt32(IndexOrName));
				IXMLNode Result = FindNode(Variants.VarToWideStr(IndexOrName));
				if (Result == null && FOwner != null && FOwner.OwnerDocument != null
					&& (FOwner.OwnerDocument.Options & TXMLDocOptions.doNodeAutoCreate) != 0)
					Result = DoNotify(TNodeListOperation.nlCreateNode, null, IndexOrName, true);
				if (Result == null)
					XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNodeNotFound"), IndexOrName);
				return Result;
			}
		}

		public int UpdateCount
		{
			get { return FUpdateCount; }
		}

		public int Add(IXMLNode Node)
		{
			return InternalInsert(-1, Node);
		}

		public void BeginUpdate()
		{
			FUpdateCount++;
		}

		public void EndUpdate()
		{
			FUpdateCount--;
		}

		public void Clear()
		{
			// Each node goes through Remove, so the owner is notified for every removal.
			while (FList.Count > 0)
				Remove(FList[FList.Count - 1]);
		}

		public int Delete(int Index)
		{
			// Get throws on a bad index before anything is removed; the index passed in is
			// returned.
			Remove(Get(Index));
			return Index;
		}

		public int Delete(string Name)
		{
			return Delete(Name, FDefaultNamespaceURI);
		}

		public int Delete(string Name, string NamespaceURI)
		{
			IXMLNode Node = FindNode(Name, NamespaceURI);
			// -1 when no node of that name is in the list.
			return Node != null ? Remove(Node) : -1;
		}

		public IXMLNode First()
		{
			return FList.Count > 0 ? FList[0] : null;
		}

		public IXMLNode Last()
		{
			return FList.Count > 0 ? FList[FList.Count - 1] : null;
		}

		public IXMLNode FindNode(string NodeName)
		{
			return FindNode(NodeName, FDefaultNamespaceURI);
		}

		public IXMLNode FindNode(string NodeName, string NamespaceURI)
		{
			int Index = IndexOf(NodeName, NamespaceURI);
			return Index >= 0 ? FList[Index] : null;
		}

		// The first node that supports the interface (or is of the class) ChildNodeType.
		public IXMLNode FindNode(Type ChildNodeType)
		{
			foreach (IXMLNode Node in FList)
				if (ChildNodeType.IsInstanceOfType(Node))
					return Node;
			return null;
		}

		public IXMLNode FindSibling(IXMLNode Node, int Delta)
		{
			// An absent Node gives IndexOf -1, so with Delta 1 the first node of the list is
			// returned.
			int Index = IndexOf(Node) + Delta;
			return Index >= 0 && Index < FList.Count ? FList[Index] : null;
		}

		public IXMLNode Get(int Index)
		{
			return FList[Index];
		}

		public int IndexOf(IXMLNode Node)
		{
			return FList.IndexOf(Node);
		}

		public int IndexOf(string Name)
		{
			return IndexOf(Name, FDefaultNamespaceURI);
		}

		public int IndexOf(string Name, string NamespaceURI)
		{
			for (int I = 0; I < FList.Count; I++)
				if (XmlDom.NodeMatches(FList[I].DOMNode, Name, NamespaceURI))
					return I;
			return -1;
		}

		public void Insert(int Index, IXMLNode Node)
		{
			InternalInsert(Index, Node);
		}

		public int Remove(IXMLNode Node)
		{
			// List.IndexOf finds the node by default equality; a node not in the list gives -1 and
			// no notification.
			int Result = IndexOf(Node);
			if (Result >= 0)
			{
				DoNotify(TNodeListOperation.nlRemove, Node, Result, true);
				FList.RemoveAt(Result);
				DoNotify(TNodeListOperation.nlRemove, Node, Result, false);
			}
			return Result;
		}

		// Puts NewNode where OldNode was; returns OldNode.
		public IXMLNode ReplaceNode(IXMLNode OldNode, IXMLNode NewNode)
		{
			// If OldNode is absent, Remove returns -1 and Insert then appends NewNode; the owner
			// is notified for the removal and the insertion.
			int Index = Remove(OldNode);
			Insert(Index, NewNode);
			return OldNode;
		}
	}
}
