/*
 * Builds XML documents step by step in one XmlDocument, in two shapes: a form layout (a root,
 * print settings, page containers and positioned text elements) and a KML map (styles plus point,
 * line and polygon placemarks). The calls share state through fields that hold the root, the
 * current container and the current sub-container. Each of these is created detached and attached
 * to its parent only by a later call. So a caller fills a container, attaches it, and attaches the
 * root last. MakeDeclaration replaces the document, so every element must be created after it.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace BriteLin
{
    /// <summary>
    /// Each method that appends to xRoot, xItem or xItemSub needs that field set first by its
    /// creating call; otherwise the field is null and the append throws.
    /// </summary>
    class clsXmlDocMake
    {
        /// <summary>
        /// Owns every node the class creates; MakeDeclaration replaces it entirely, so nodes
        /// created before that call belong to the old document and AppendChild rejects them in the
        /// new one.
        /// </summary>
        private XmlDocument pxDoc = new XmlDocument();

        /// <summary>
        /// Root element; null until MakeRootElement(false), MakeRootElement(name) or
        /// KmlMakeRootAndDocument(false) creates it, and not part of the document until a
        /// MakeRootElement overload attaches it.
        /// </summary>
        private XmlElement xRoot;
        
        /// <summary>
        /// Current container that AddItems, AddItem2, AddAttribute and the KML methods write to;
        /// each MakeItems creating call, AddItem1 and NewPageMake replace it, so only the latest
        /// one is reachable for further appends.
        /// </summary>
        private XmlElement xItem;
        /// <summary>
        /// Current sub-container filled by AddSubItem; the KML methods also reuse it for the Style
        /// or Placemark they are building.
        /// </summary>
        private XmlElement xItemSub;
        /// <summary>
        /// xItemSub1 to xItemSub4 are scratch references for nested KML children, reassigned inside
        /// each method and holding nothing needed between calls.
        /// </summary>
        private XmlElement xItemSub1;
        private XmlElement xItemSub2;
        private XmlElement xItemSub3;
        private XmlElement xItemSub4;

        /// <summary>
        /// Returns whatever document is current at the time of the call; a reference taken before
        /// MakeDeclaration still points at the replaced document.
        /// </summary>
        public XmlDocument XDocument
        {
            get { return pxDoc; }
        }

        // 宣言分で終わる
        public void MakeDeclaration()
        {
            // Discards the previous document and its tree; xRoot and xItem still reference nodes
            // owned by it and must be recreated before use.
            pxDoc = null;
            pxDoc = new XmlDocument();
            // The standalone argument is null, so the declaration carries no standalone attribute.
            XmlDeclaration xmldeclaration = pxDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            pxDoc.AppendChild(xmldeclaration);
        }

        // 宣言分で終わる（iso-8859-1）の引数渡し
        public void MakeDeclaration(string sEnc)
        {
            pxDoc = null;
            pxDoc = new XmlDocument();
            // Same as the parameterless overload, but the caller supplies the encoding label; an
            // empty sEnc leaves the encoding attribute out of the declaration.
            XmlDeclaration xmldeclaration = pxDoc.CreateXmlDeclaration("1.0", sEnc, null);
            pxDoc.AppendChild(xmldeclaration);
        }
 
        // コメント（バージョンチェックにて）
        public void MakeComment(string sComment)
        {
            XmlComment pcmt = pxDoc.CreateComment(sComment);
            // Needs xRoot created; the comment lands after whatever the root already holds, so
            // call order decides its position.
            xRoot.AppendChild(pcmt);
        }

        public void MakeComment(string sComment, int iLevel)
        {
            XmlComment pcmt = pxDoc.CreateComment(sComment);
            // The level picks the parent: 0 is the root, 1 the current container, 2 the current
            // sub-container. Any other value, such as -1 or 3, puts the comment at document level,
            // before or after the root depending on whether the root is attached yet.
            switch (iLevel)
            {
                case 0:
                    xRoot.AppendChild(pcmt);
                    break;
                case 1:
                    xItem.AppendChild(pcmt);
                    break;
                case 2:
                    xItemSub.AppendChild(pcmt);
                    break;
                default:
                    pxDoc.AppendChild(pcmt);
                    break;
            }
        }

        // バージョンのセット
        public void MakeVersion(string sVer)
        {
            // Adds a version element holding sVer as a direct child of the root, after its
            // existing children.
            XmlElement xelm1 = pxDoc.CreateElement("version");
            xelm1.InnerText = sVer;
            xRoot.AppendChild(xelm1);
        }

        // ルート部、袋だけ作っておく
        public void MakeRootElement(bool bMake)
        {
            // false creates a detached chohyo root to fill; true attaches it to the document,
            // which belongs after filling so the finished root becomes the document element.
            if (bMake == true)
            {
                pxDoc.AppendChild(xRoot);
            }
            else
            {
                xRoot = pxDoc.CreateElement("chohyo");
            }
        }

        // settings 部、Elementを受けて追加
        public void MakeSettings(string sSize, string sLand, string sColor, string sDuplex, string sCopies, string sCollate)
        {
            // Builds a detached settings element and appends it to the root only at the end.
            // Papersize is written even when empty; each other value is written only when
            // non-empty. Example: ("A4", "1", "", "", "2", "") gives settings with papersize A4,
            // landscape 1 and copies 2.
            XmlElement xelm = pxDoc.CreateElement("settings");

            // papersize
            XmlElement xsub = pxDoc.CreateElement("papersize");
            xsub.InnerText = sSize;
            xelm.AppendChild(xsub);
             // landscape
            if (sLand != "")
            {
                xsub = pxDoc.CreateElement("landscape");
                xsub.InnerText = sLand;
                xelm.AppendChild(xsub);
            }
            // color
            if (sColor != "")
            {
                xsub = pxDoc.CreateElement("color");
                xsub.InnerText = sColor;
                xelm.AppendChild(xsub);
            }
            // duplex
            if (sDuplex != "")
            {
                xsub = pxDoc.CreateElement("duplex");
                xsub.InnerText = sDuplex;
                xelm.AppendChild(xsub);
            }
            // copies
            if (sCopies != "")
            {
                xsub = pxDoc.CreateElement("copies");
                xsub.InnerText = sCopies;
                xelm.AppendChild(xsub);
            }
            // collate
            if (sCollate != "")
            {
                xsub = pxDoc.CreateElement("collate");
                xsub.InnerText = sCollate;
                xelm.AppendChild(xsub);
            }
            xRoot.AppendChild(xelm);
        }

        // 袋を追加していなければ袋を追加する
        public void MakeItems(bool bMake)
        {
            // false starts a fresh detached pageitems container; true appends the current one to
            // the root. Content added in between lands inside it.
            if (bMake == true)
            {
                xRoot.AppendChild(xItem);
            }
            else
            {
                xItem = pxDoc.CreateElement("pageitems");
            }
        }

        // 袋作っているはずなので足して終わる
        public void MakeItems()
        {
            // Appends the current container to the root without creating one, so MakeItems(false)
            // or another creating overload must have run.
            xRoot.AppendChild(xItem);
        }

        // 各帳票の要素を追加
        public void AddItems(string sYoso, string sText,string sXy,string sSol)
        {
            // Both element name and text are required; if either is empty the method returns
            // without adding anything. The name must be a valid XML name, or CreateElement throws.
            if (sYoso == "" || sText == "") return;
            // 要素名セット
            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;

            // xy
            if (sXy != "")
            {
                // Example: ("total", "120", "10,20", "1") appends a total element with xy="10,20"
                // and solidmode="1" and text 120 to the current container; the xy text is stored
                // as given, without parsing.
                XmlAttribute patt = pxDoc.CreateAttribute("xy");
                patt.InnerText = sXy;
                pelm.SetAttributeNode(patt);
            }
            // solidmode
            if (sSol != "")
            {
                XmlAttribute patt = pxDoc.CreateAttribute("solidmode");
                patt.InnerText = sSol;
                pelm.SetAttributeNode(patt);
            }

            // 袋に追加
            xItem.AppendChild(pelm);
        }

        // 各帳票の要素を追加　その２
        public void AddItems(string sYoso, string sText)
        {
            // Requires the same name and text as the four-argument overload, but writes no
            // attributes.
            if (sYoso == "" || sText == "") return;

            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;
            // 袋に追加
            xItem.AppendChild(pelm);
        }

        // 各帳票の要素を追加　その３
        public void NewPageMake()
        {
            // Closes the current page by attaching its container to the root, writes an empty
            // newpage marker after it, then opens a new detached pageitems container. The result
            // is pageitems, newpage, pageitems, and the last one still needs MakeItems(true) to be
            // attached.
            MakeItems(true);
            XmlElement pelm = pxDoc.CreateElement("newpage");
            xRoot.AppendChild(pelm);
            MakeItems(false);
        }

        // ルート部、袋だけ作っておく（その２）
        public void MakeRootElement(string sName)
        {
            // An empty name attaches the root; any other name creates a detached root with that
            // name. So the method is called twice: first with a name, then with "".
            if (sName == "")
            {
                pxDoc.AppendChild(xRoot);
            }
            else
            {
                xRoot = pxDoc.CreateElement(sName);
            }
            
        }

        // ルート部追加用　その２　ルート名指定なし
        public void MakeRootElement()
        {
            // Needs a root created by a MakeRootElement overload or KmlMakeRootAndDocument(false).
            // An XmlDocument accepts one document element, so attaching a different root after one
            // is in place throws.
            pxDoc.AppendChild(xRoot);
        }

        // 袋を追加していなければ袋を追加する（その２）
        public void MakeItems(string sName)
        {
            // Same two-step pattern as MakeRootElement(string): a name creates a detached
            // container, and an empty string attaches it to the root.
            if (sName == "")
            {
                xRoot.AppendChild(xItem);
            }
            else
            {
                xItem = pxDoc.CreateElement(sName);
            }
        }

        // 袋を属性付きで追加する
        public void MakeItems(string sName,string sAttr,string sAttrText)
        {
            // Creates a detached container with one attribute; for example ("group", "id", "3")
            // gives a group element with id="3". Attach it with MakeItems("") or MakeItems(true).
            // Unlike MakeItems(string), this overload does not check for an empty name.
            xItem = pxDoc.CreateElement(sName);
            XmlAttribute patt = pxDoc.CreateAttribute(sAttr); 
            patt.InnerText = sAttrText ;
            xItem.SetAttributeNode(patt);
        }

        // Root について、名前をセット
        public void AddItem1(string sYoso,string sText)
        {
            // Unlike the other Add methods, the new element becomes the current container and goes
            // straight onto the root, so later AddItem2 calls nest inside it. Example:
            // AddItem1("header", "") then AddItem2("title", "A") gives root, then header, then
            // title. Empty text is allowed here.
            if (sYoso == "") return;

            // 要素名セット
            xItem = pxDoc.CreateElement(sYoso);
            // テキストセット
            xItem.InnerText = sText;

            // ルートに追加
            xRoot.AppendChild(xItem);
        }

        // Item2　その１
        public void AddItem2(string sYoso, string sText)
        {
            // Only the name is required; empty text yields an empty element inside the current
            // container.
            if (sYoso == "") return;

            // 要素名セット
            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;

            // 袋に追加
            xItem.AppendChild(pelm);
        }

        // Item2　その２
        public void AddItem2(string sYoso, string sText,string sAttr,string sAttrText)
        {
            // Returns without adding anything when the element name or the attribute name is
            // empty, so every element this overload writes carries its attribute.
            if (sYoso == "" || sAttr == "") return;

            // 要素名セット
            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;
            
            // sAttr が空でなければ属性を設定
            if (sAttr != "")
            {
                // 属性
                XmlAttribute patt = pxDoc.CreateAttribute(sAttr);
                // 属性テキストセット
                patt.InnerText = sAttrText;
                pelm.SetAttributeNode(patt);
            }

            // 袋に追加
            xItem.AppendChild(pelm);
        }

        // Item3　その１
        public void MakeSubItem(string sName)
        {
            // A name creates a detached sub-container; an empty string appends it to whichever
            // element is the current container at that moment.
            if (sName == "")
            {
                xItem.AppendChild(xItemSub);
            }
            else
            {
                xItemSub = pxDoc.CreateElement(sName);
            }
        }
        // Item3　その２
        public void AddSubItem(string sYoso, string sText)
        {
            // Appends to the current sub-container, which may still be detached; its content
            // appears in the output only once MakeSubItem("") attaches it.
            if (sYoso == "") return;

            // 要素名セット
            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;

            // 袋に追加
            xItemSub.AppendChild(pelm);
        }
        // Item3　その３
        public void AddSubItem(string sYoso, string sText, string sAttr, string sAttrText)
        {
            // Requires the same names as the four-argument AddItem2, but the element goes into the
            // sub-container.
            if (sYoso == "" || sAttr == "") return;

            // 要素名セット
            XmlElement pelm = pxDoc.CreateElement(sYoso);
            // テキストセット
            pelm.InnerText = sText;

            // sAttr が空でなければ属性を設定
            if (sAttr != "")
            {
                // 属性
                XmlAttribute patt = pxDoc.CreateAttribute(sAttr);
                // 属性テキストセット
                patt.InnerText = sAttrText;
                pelm.SetAttributeNode(patt);
            }

            // 袋に追加
            xItemSub.AppendChild(pelm);
        }

        // 属性追加
        public void AddAttribute(string sAtt,string sText)
        {
            // SetAttribute replaces an attribute of the same name rather than adding a second one,
            // so repeated calls keep the last value.
            xItem.SetAttribute(sAtt, sText);
        }

        // 既存Elementにテキストを追加
        public void AddInnerText(string sText)
        {
            // Setting InnerText replaces every child of the current container with a single text
            // node, discarding elements added to it before.
            xItem.InnerText = sText;
        }

        // ------------------------- Kml生成器  -------------------------

        public void KmlMakeRootAndDocument(bool bMake)
        {
            // true finishes the KML tree: it attaches the Document container to the kml root, then
            // the root to the document. false starts over with a new declaration, a kml root in
            // the KML namespace, and a detached Document holding a fixed name. Styles and
            // placemarks are added between the two calls.
            if (bMake == true)
            {
                MakeItems();
                MakeRootElement();
            }
            else
            {
                // 各部初期化
                MakeDeclaration();
                // root 部
                xRoot = pxDoc.CreateElement("kml");
                XmlAttribute patt = pxDoc.CreateAttribute("xmlns");
                patt.InnerText = "http://www.opengis.net/kml/2.2";
                xRoot.SetAttributeNode(patt);

                // KML内　Document 袋
                MakeItems("Document");

                // 固定　name
                AddItem2("name", "Britelin ver.2.1 Document");
            }

        }

        public void KmlDocumentSetStyle(string sId, string sIcon, string sLine, string sPoly)
        {
            // Holds the comma-split fields of each style string. The icon string needs at least
            // five fields, line three and polygon four, because each index is read without a
            // length check and fewer fields throw IndexOutOfRangeException.
            string[] sar = { "" };

            // Style
            xItemSub = pxDoc.CreateElement("Style");
            // Builds the Style in xItemSub and appends it to the Document container only at the
            // end; placemarks refer to it through styleUrl, which in KML is normally the id
            // prefixed with #.
            XmlAttribute patt = pxDoc.CreateAttribute("id");
            patt.InnerText = sId;
            xItemSub.SetAttributeNode(patt);

            // An empty string skips the whole sub-style. Inside one, each field is trimmed and
            // written only when non-empty, so skipped positions must be kept as empty fields.
            // Example: "ff00ff00, normal, 1.2, ," gives IconStyle with color, colorMode and scale,
            // but no heading and no Icon.
            if (sIcon != "")
            {
                // IconStyle
                xItemSub1 = pxDoc.CreateElement("IconStyle");

                sar = sIcon.Split(',');
                if (sar[0].Trim() != "")
                {
                    // color
                    xItemSub2 = pxDoc.CreateElement("color");
                    xItemSub2.InnerText = sar[0].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[1].Trim() != "")
                {
                    // colorMode
                    xItemSub2 = pxDoc.CreateElement("colorMode");
                    xItemSub2.InnerText = sar[1].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[2].Trim() != "")
                {
                    // scale
                    xItemSub2 = pxDoc.CreateElement("scale");
                    xItemSub2.InnerText = sar[2].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[3].Trim() != "")
                {
                    // heading
                    xItemSub2 = pxDoc.CreateElement("heading");
                    xItemSub2.InnerText = sar[3].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[4].Trim() != "")
                {
                    // Icon 
                    xItemSub2 = pxDoc.CreateElement("Icon");
                    // The fifth field is nested as Icon then href rather than written directly.
                    xItemSub3 = pxDoc.CreateElement("href");
                    xItemSub3.InnerText = sar[4].Trim();
                    xItemSub2.AppendChild(xItemSub3);
                    xItemSub1.AppendChild(xItemSub2);
                }
                xItemSub.AppendChild(xItemSub1);
            }

            // Fields in order: color, colorMode, width.
            if (sLine != "")
            {
                // LineStyle
                xItemSub1 = pxDoc.CreateElement("LineStyle");
                sar = sLine.Split(',');
                if (sar[0].Trim() != "")
                {
                    // color
                    xItemSub2 = pxDoc.CreateElement("color");
                    xItemSub2.InnerText = sar[0].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[1].Trim() != "")
                {
                    // colorMode
                    xItemSub2 = pxDoc.CreateElement("colorMode");
                    xItemSub2.InnerText = sar[1].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[2].Trim() != "")
                {
                    // width
                    xItemSub2 = pxDoc.CreateElement("width");
                    xItemSub2.InnerText = sar[2].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }
                xItemSub.AppendChild(xItemSub1);
            }

            // Fields in order: color, colorMode, fill, outline.
            if (sPoly != "")
            {

                // PolyStyle
                xItemSub1 = pxDoc.CreateElement("PolyStyle");
                sar = sPoly.Split(',');
                if (sar[0].Trim() != "")
                {
                    // color
                    xItemSub2 = pxDoc.CreateElement("color");
                    xItemSub2.InnerText = sar[0].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[1].Trim() != "")
                {
                    // colorMode
                    xItemSub2 = pxDoc.CreateElement("colorMode");
                    xItemSub2.InnerText = sar[1].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[2].Trim() != "")
                {
                    // fill
                    xItemSub2 = pxDoc.CreateElement("fill");
                    xItemSub2.InnerText = sar[2].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                if (sar[3].Trim() != "")
                {
                    // outline
                    xItemSub2 = pxDoc.CreateElement("outline");
                    xItemSub2.InnerText = sar[3].Trim();
                    xItemSub1.AppendChild(xItemSub2);
                }

                xItemSub.AppendChild(xItemSub1);
            }

            xItem.AppendChild(xItemSub);
        }

        // 地図Placemark追加　点
        public void KmlPlaceMarkPointMake(string sName,string sUrl,string sTude,string sCordinates)
        {
            // タグ placemark
            xItemSub = pxDoc.CreateElement("Placemark");
            // 名称 name
            if (sName != "")
            {
                // The Placemark is built in xItemSub, overwriting any sub-container from
                // MakeSubItem, and appended to the current container at the end; name and styleUrl
                // are optional.
                xItemSub1 = pxDoc.CreateElement("name");
                xItemSub1.InnerText = sName;
                xItemSub.AppendChild(xItemSub1);
            }
            // 地図指定 styleurl
            if (sUrl != "")
            {
                xItemSub1 = pxDoc.CreateElement("styleUrl");
                xItemSub1.InnerText = sUrl;
                xItemSub.AppendChild(xItemSub1);
            }
            // タグ point
            xItemSub1 = pxDoc.CreateElement("Point");
            // 0:地上 1:相対 2:絶対
            if (sTude != "")
            {
                // "0" writes extrude 0 without altitudeMode, so KML's default clampToGround
                // applies. "1" writes extrude 1 with relativeToGround, and "2" writes extrude 1
                // with absolute. Any other value writes neither.
                switch (sTude)
                {
                    case "0":
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "0";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "1":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        // altitudemode
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "relativeToGround";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "2":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "absolute";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                }
            }

            // コーディネイト
            xItemSub2 = pxDoc.CreateElement("coordinates");
            // coordinates is written even when empty; KML expects lon,lat[,alt] tuples, and the
            // text is passed through unchanged.
            xItemSub2.InnerText = sCordinates;
            xItemSub1.AppendChild(xItemSub2);

            xItemSub.AppendChild(xItemSub1);

            xItem.AppendChild(xItemSub);
        }

        // 地図Placemark追加　線
        public void KmlPlaceMarkLineMake(string sName, string sUrl, string sTude, string sCordinates)
        {
            // タグ placemark
            xItemSub = pxDoc.CreateElement("Placemark");
            // 名称 name
            if (sName != "")
            {
                // Same structure as the point method, with LineString as the geometry; KML expects
                // sCordinates to hold two or more tuples separated by whitespace.
                xItemSub1 = pxDoc.CreateElement("name");
                xItemSub1.InnerText = sName;
                xItemSub.AppendChild(xItemSub1);
            }
            // 地図指定 styleurl
            if (sUrl != "")
            {
                xItemSub1 = pxDoc.CreateElement("styleUrl");
                xItemSub1.InnerText = sUrl;
                xItemSub.AppendChild(xItemSub1);
            }
            // タグ LineString
            xItemSub1 = pxDoc.CreateElement("LineString");
            // 0:地上 1:相対 2:絶対
            if (sTude != "")
            {
                switch (sTude)
                {
                    case "0":
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "0";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "1":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        // altitudemode
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "relativeToGround";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "2":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "absolute";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                }
            }

            // コーディネイト
            xItemSub2 = pxDoc.CreateElement("coordinates");
            xItemSub2.InnerText = sCordinates;
            xItemSub1.AppendChild(xItemSub2);

            xItemSub.AppendChild(xItemSub1);

            xItem.AppendChild(xItemSub);
        }
        // 地図Placemark追加　面
        public void KmlPlaceMarkPolyMake(string sName, string sUrl, string sTude, string sCordinates)
        {
            // タグ placemark
            xItemSub = pxDoc.CreateElement("Placemark");
            // 名称 name
            if (sName != "")
            {
                // Same name, styleUrl and altitude handling as the other placemark methods; only
                // the geometry nesting differs.
                xItemSub1 = pxDoc.CreateElement("name");
                xItemSub1.InnerText = sName;
                xItemSub.AppendChild(xItemSub1);
            }
            // 地図指定 styleurl
            if (sUrl != "")
            {
                xItemSub1 = pxDoc.CreateElement("styleUrl");
                xItemSub1.InnerText = sUrl;
                xItemSub.AppendChild(xItemSub1);
            }
            // タグ Polygon
            xItemSub1 = pxDoc.CreateElement("Polygon");
            // 0:地上 1:相対 2:絶対
            if (sTude != "")
            {
                switch (sTude)
                {
                    case "0":
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "0";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "1":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        // altitudemode
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "relativeToGround";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                    case "2":
                        // extrude
                        xItemSub2 = pxDoc.CreateElement("extrude");
                        xItemSub2.InnerText = "1";
                        xItemSub1.AppendChild(xItemSub2);
                        xItemSub2 = pxDoc.CreateElement("altitudeMode");
                        xItemSub2.InnerText = "absolute";
                        xItemSub1.AppendChild(xItemSub2);
                        break;
                }
            }

            // composite
            // outerBoundaryIs
            xItemSub2 = pxDoc.CreateElement("outerBoundaryIs");
            // LinearRing
            xItemSub3 = pxDoc.CreateElement("LinearRing");
            // コーディネイト
            xItemSub4 = pxDoc.CreateElement("coordinates");
            // The coordinates sit four levels deep: Polygon, outerBoundaryIs, LinearRing,
            // coordinates. No inner boundaries are written, and KML requires the ring's last tuple
            // to repeat the first, so sCordinates must already include it.
            xItemSub4.InnerText = sCordinates;

            // 所属関係
            // xItemSub4 は LinearRing、
            xItemSub3.AppendChild(xItemSub4);
            // LinearRingは・outerBoundaryIs へ
            xItemSub2.AppendChild(xItemSub3);
            // outerBoundaryIs は　xItemSub1 へ
            xItemSub1.AppendChild(xItemSub2);
            // xItemSub1 は xItemSubに
            xItemSub.AppendChild(xItemSub1);

            // Appends the finished Placemark to the current container, normally the Document
            // created by KmlMakeRootAndDocument(false).
            xItem.AppendChild(xItemSub);
        }
        
    }
}
