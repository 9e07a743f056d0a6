/*
 * Wraps one parsed HTML document so a form template can be searched by XPath and edited in place.
 * The constructor parses the markup. The Get methods find elements by id, name, class, attribute
 * or text. The Set, Toggle, Remove and Append methods change the same HtmlAgilityDocument, so
 * later lookups and GetHtmlTemplateContent see every edit. Lookups that find nothing return null,
 * and so do the collection lookups.
 */
using HtmlAgilityPack;
using System.Collections.Generic;
using System.Linq;
using System.Web;
namespace Valvilio.DNN.Modules.Registration
{
	[System.Serializable()]
	public class HtmlAgilityPackHelper
	{
		public HtmlDocument HtmlAgilityDocument { get; set; }

		public HtmlAgilityPackHelper(string HtmlContent)
		{
			// ElementsFlags is static and shared by every parsed document; removing option lets
			// option elements keep their text as children, which SetSelectedDropDownListItem reads
			// through InnerText.
			HtmlNode.ElementsFlags.Remove("option");
			HtmlAgilityDocument = new HtmlDocument();
			HtmlAgilityDocument.LoadHtml(HtmlContent);
		}

		public HtmlNode GetHtmlNodeById(string ElementId)
		{
			return (HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@id='" + ElementId + "']"));
		}

		public HtmlNode GetHtmlNodeByName(string Name)
		{
			return (HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + Name + "']"));
		}

		public HtmlNode GetHtmlNodeByClassName(string ClassName)
		{
			// This is a substring test on the whole class attribute, so 'btn' also matches
			// class='btn-primary'.
			return (HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[contains(@class,'" + ClassName + "')]"));
		}

		public HtmlNode GetHtmlNodeByNameAndValue(string Name, string Value)
		{
			// Value is HTML-encoded first, so 'A&B' is matched as 'A&amp;B', while Name is used as
			// given.
			return (HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + Name + "'][@value='" + HttpContext.Current.Server.HtmlEncode(Value) + "']"));
		}

		public HtmlNode GetHtmlNodeByInnerText(string InnerText)
		{
			// Matches the first div whose full text, nested elements included, contains the
			// encoded text; an outer wrapping div comes first in document order.
			return (HtmlAgilityDocument.DocumentNode.SelectSingleNode("descendant::div[contains(.,'" + HttpContext.Current.Server.HtmlEncode(InnerText) + "')]"));
		}

		public HtmlNodeCollection GetHtmlNodesByAttributeName(string AttributeName, string AttributeValue)
		{
			// A null or empty AttributeValue matches every element that has the attribute,
			// whatever its value.
			return (!string.IsNullOrEmpty(AttributeValue) ? HtmlAgilityDocument.DocumentNode.SelectNodes("//*[@" + AttributeName + "='" + AttributeValue + "']") : HtmlAgilityDocument.DocumentNode.SelectNodes("//*[@" + AttributeName + "]"));
		}

		public HtmlNode GetHtmlNodeByAttributeName(string AttributeName, string AttributeValue)
		{
			return (!string.IsNullOrEmpty(AttributeValue) ? HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@" + AttributeName + "='" + AttributeValue + "']") : HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@" + AttributeName + "]"));
		}

		public HtmlNodeCollection GetHtmlNodesById(string ElementId)
		{
			return (HtmlAgilityDocument.DocumentNode.SelectNodes("//*[@id='" + ElementId + "']"));
		}

		public HtmlNodeCollection GetHtmlNodesByName(string Name)
		{
			return (HtmlAgilityDocument.DocumentNode.SelectNodes("//*[@name='" + Name + "']"));
		}

		public HtmlNodeCollection GetHtmlNodesByNameContains(string NameContains)
		{
			var arrNameContains = NameContains.Split(',');
			var xPath = "";
			for (int i = 0; i < arrNameContains.Count(); i++)
			{
				xPath += "contains(@name,'" + arrNameContains[i] + "')";
				if (i + 1 < (arrNameContains.Count()))
				{
					xPath += " or ";
				}
			}
			xPath = "//*[" + xPath + "]";
			return HtmlAgilityDocument.DocumentNode.SelectNodes(xPath);
		}

		public HtmlNodeCollection GetHtmlNodesByInnerText(string InnerText)
		{
			// The div's full text must equal the encoded text exactly, unlike the single-node
			// version, which only needs it to be contained.
			return (HtmlAgilityDocument.DocumentNode.SelectNodes("descendant::div[.='" + HttpContext.Current.Server.HtmlEncode(InnerText) + "']"));
		}

		public HtmlNodeCollection GetHtmlNodesByClassName(string ClassName)
		{
			return (HtmlAgilityDocument.DocumentNode.SelectNodes("//*[contains(@class,'" + ClassName + "')]"));
		}

		public void RemoveHtmlNodeByID(string ElementId)
		{
			var RemoveNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@id='" + ElementId + "']");
			if (RemoveNode != null)
			{
				RemoveNode.Remove();
			}
		}

		public void SetHtmlNodeAttrValue(string ElementName, string AttributeName, string AttributeValue)
		{
			var SetNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + ElementName + "']");
			// Elements with hidden='hidden' are skipped, and only the first element with the name
			// is considered.
			if (SetNode != null && (SetNode.GetAttributeValue("hidden", "") != "hidden"))
			{
				SetNode.SetAttributeValue(AttributeName, AttributeValue);
			}
		}

		public void SetHtmlNodeInnerText(string ElementName, string InnerText)
		{
			var SetNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + ElementName + "']");
			if (SetNode != null)
			{
				// InnerHtml parses the text as markup instead of escaping it, and replaces all
				// existing children.
				SetNode.InnerHtml = InnerText;
			}
		}

		public void ToggleCheckBoxCheckedAttribute(string CheckBoxName, bool Checked)
		{
			var SetNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + CheckBoxName + "']");
			if (SetNode != null)
			{
				if (Checked == true)
				{
					SetNode.SetAttributeValue("checked", "checked");
				}
				else
				{
					SetNode.Attributes.Remove("checked");
				}
			}
		}

		public void SetSelectedRadioButtonListItem(string RadioButtonName, string SelectedValue)
		{
			var SetNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + RadioButtonName + "'][@value='" + SelectedValue + "']");
			if (SetNode != null)
			{
				// Other buttons in the group keep any checked attribute they already have.
				SetNode.SetAttributeValue("checked", "checked");
			}
		}

		public void SetSelectedDropDownListItem(string DropDownName, string SelectedTexts)
		{
			// A null or empty selection leaves existing selections as they are; otherwise every
			// option is rewritten.
			if (!string.IsNullOrEmpty(SelectedTexts))
			{
				var DropDownListNode = HtmlAgilityDocument.DocumentNode.SelectSingleNode("//*[@name='" + DropDownName + "']");
				if (DropDownListNode != null)
				{
					var SetNodes = DropDownListNode.SelectNodes("descendant::option");
					if (SetNodes != null)
					{
						// Splits on comma plus space exactly, so 'Red, Blue' selects options with
						// text Red or Blue and clears the rest, while 'Red,Blue' stays one item
						// and matches neither.
						var arrSelectedTexts = SelectedTexts.Split(new string[] { ", " }, System.StringSplitOptions.RemoveEmptyEntries);
						foreach (HtmlNode SetNode in SetNodes)
						{
							if (System.Array.IndexOf(arrSelectedTexts, SetNode.InnerText) > -1)
							{
								SetNode.SetAttributeValue("selected", "selected");
							}
							else
							{
								SetNode.Attributes.Remove("selected");
							}
						}
					}
				}
			}
		}

		public string GetLayoutClassName()
		{
			// If the first node is text, such as leading whitespace, this returns an empty string.
			return (HtmlAgilityDocument.DocumentNode.FirstChild.GetAttributeValue("class", ""));
		}

		public HtmlNodeCollection GetHtmlFormNodes()
		{
			// Inputs without a type attribute are not included, and neither are submit or button
			// inputs.
			return (HtmlAgilityDocument.DocumentNode.SelectNodes("//input[@name and (@type='text' or @type='file' or @type='password' or @type='checkbox' or @type='radio' or @type='hidden')]|//textarea[@name]|//select[@name]"));
		}

		public string GetHtmlTemplateContent()
		{
			return (HtmlAgilityDocument.DocumentNode.InnerHtml);
		}

		public bool HasToken(string TokenName)
		{
			// Case-sensitive substring test on the serialized markup, so text inside attributes or
			// comments also counts.
			return (HtmlAgilityDocument.DocumentNode.InnerHtml.Contains(TokenName));
		}

		public void AppendBeforeFirstChild(string NewChildHtml)
		{
			HtmlAgilityDocument.DocumentNode.InsertBefore(HtmlNode.CreateNode(NewChildHtml), HtmlAgilityDocument.DocumentNode.FirstChild);
		}

		public void AppendAfterLastChild(string NewChildHtml)
		{
			HtmlAgilityDocument.DocumentNode.InsertAfter(HtmlNode.CreateNode(NewChildHtml), HtmlAgilityDocument.DocumentNode.LastChild);
		}
	}
}
