/*
 * Works out how page elements of the web UI look: whether each is visible and enabled, and which
 * label it shows. Both results combine the page element's own properties with those of the device
 * parameter that has the same ID. Property values are resolved through ResolveAttributeValue,
 * which handles method, reference and constant properties. Later steps narrow or overwrite earlier
 * ones, so the order of the checks decides the outcome.
 */
using System.Globalization;
using static ZALVAREN.EddDtmSuite.Editor.KnownProperty;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.WebAPP
{
	internal class UiHelper
	{
		/// <summary>
		/// Callers pass enabled and visible in with initial values; both are only ever lowered,
		/// except that a "Visible" property on the page element replaces the incoming visible value
		/// outright. Elements without a matching parameter can still be shown, except for input
		/// types that need one.
		/// </summary>
		internal static void GetPageElementVisibility(DtmMethodArgument arg, ref bool enabled, ref bool visible, int nodeBlockNo, PageElement item, Parameters parameterList, DtmContext context)
		{
			Parameter par = parameterList.Items.GetItemByName(item.ID);

			ElementProperty attribute;

			attribute = item.PropertyList.GetItemByName("Visible");
			if (attribute != null)
			{
				// Plain assignment, not AND: the element's own Visible property can set visible
				// back to true.
				visible = (bool)ResolveAttributeValue(attribute, true, arg);
			}

			enabled = enabled & item.Editable;

			attribute = item.PropertyList.GetItemByName("Enabled");
			if (attribute != null)
			{
				enabled = enabled & (bool)ResolveAttributeValue(attribute, true, arg);
			}

			switch (item.Type)
			{
				case PageElement.InputFieldType.Button:
					// The linearization assistant button is hidden on platform "P2" regardless of
					// its properties.
					if (item.Function == "StartLinearizationAssistent" && context.Plattform == "P2")
					{
						visible = false;
					}
					break;

				case PageElement.InputFieldType.TimePicker:
				case PageElement.InputFieldType.TextBox:
				case PageElement.InputFieldType.ListBox:
					// These input types edit a parameter value, so they are hidden when no
					// parameter with the element's ID exists.
					if (par == null)
					{
						visible = false;
					}
					break;

				default:
					break;
			}

			if (par != null)
			{
				attribute = par.PropertyList.GetItemByName("Visible");
				if (attribute != null)
				{
					visible = visible & (bool)ResolveAttributeValue(attribute, true, arg);
				}

				// The parameter is hidden when it does not apply to the connected device's
				// firmware version.
				visible = visible & par.CheckVersion(context.OnlineInfo.FirmwareVersion);

				attribute = par.PropertyList.GetItemByName("Enabled");
				if (attribute != null)
				{
					enabled = enabled & (bool)ResolveAttributeValue(attribute, true, arg);
				}
			}
			else if (visible && item.Type == PageElement.InputFieldType.Messwertanzeige && item.PropertyList.GetItemByName("ValueFunction") == null)
			{
				// A measured-value display without a parameter stays visible only if a
				// "ValueFunction" property supplies its value.
				visible = false;
			}
		}

		/// <summary>
		/// Returns defaultReturn for a null property, and for a method property whose function is
		/// not registered in the context's namespace or that returns null. Reference properties
		/// return whatever they resolve to. Constant properties are converted by ReturnType. Any
		/// other subtype yields null.
		/// </summary>
		internal static object ResolveAttributeValue(ElementProperty attr, object defaultReturn, DtmMethodArgument arg)
		{
			if (attr == null)
			{
				return defaultReturn;
			}
			ElementPropertyMethod attm = attr as ElementPropertyMethod;
			if (attm != null)
			{
				object b = null;
				var f = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
				if (f.IsFunctionAvailable(attm.Function))
				{
					b = attm.GetValue(arg);
				}
				if (b == null)
				{
					return defaultReturn;
				}
				else
				{
					return b;
				}
			}

			ElementPropertyReference attr_ref = attr as ElementPropertyReference;
			if (attr_ref != null)
			{
				return attr_ref.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList);
			}

			ElementPropertyConst attc = attr as ElementPropertyConst;
			if (attc != null)
			{
				// Boolean constants accept "true"/"false" in any letter case and "0"/"1"; anything
				// else, for example "yes", gives false.
				if (attr.ReturnType == AttributeReturnTypes.tBool)
				{
					if (attc.ConstValue.ToUpper() == "FALSE")
					{
						return false;
					}
					if (attc.ConstValue.ToUpper() == "TRUE")
					{
						return true;
					}
					if (attc.ConstValue == "0")
					{
						return false;
					}
					if (attc.ConstValue == "1")
					{
						return true;
					}
					return false;
				}
				else if (attr.ReturnType == AttributeReturnTypes.tInt)
				{
					int intRes;
					// When parsing fails, control falls through to the return at the end, so the
					// raw string is returned instead of an int.
					if (int.TryParse(attc.ConstValue, out intRes))
					{
						return intRes;
					}
				}
				else if (attr.ReturnType == AttributeReturnTypes.tDouble)
				{
					double dblRes;
					// Invariant culture makes "1.5" parse as 1.5 whatever the UI culture is.
					if (double.TryParse(attc.ConstValue, System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture, out dblRes))
					{
						return dblRes;
					}
				}
				return attc.ConstValue;
			}
			return null;
		}

		/// <summary>
		/// Later sources overwrite earlier ones: the parameter's LabelId text or Label, then the
		/// element's LabelId field, then its LabelId property, then a VdmaExtension suffix, then
		/// the element's Label property, and finally a Numeration prefix. A Label property
		/// therefore discards the extension added before it.
		/// </summary>
		public static string GetPageElementLabel(int blockIndex, string blockType, PageElement item, Parameter par, DtmContext Context, Pages Pages, ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables devData, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider Dictionary, Parameters ParameterList)
		{
			string strLabel = "";

			if (par != null)
			{
				string lblId = par.GetPropertyValue("LabelId", Context, devData, Dictionary, blockType, blockIndex, "", ParameterList) as string;
				if (!string.IsNullOrEmpty(lblId))
				{
					strLabel = Dictionary.Text(lblId, blockIndex.ToString());
				}
				else
				{
					strLabel = par.GetPropertyValue("Label", Context, devData, Dictionary, blockType, blockIndex, "", ParameterList) as string;
				}
			}
			if (!string.IsNullOrEmpty(item.LabelId))
			{
				strLabel = Dictionary.Text(item.LabelId, blockIndex.ToString());
			}


			ElementProperty attr = item.PropertyList.GetItemByName("LabelId");
			if (attr != null)
			{
				string labelId = attr.GetValue(Context, devData, Dictionary, "", blockIndex, ParameterList) as string;
				if (!string.IsNullOrEmpty(labelId))
				{
					// Unlike the earlier lookups, this text is fetched without the block index
					// argument.
					strLabel = Dictionary.Text(labelId);
				}
			}

			//extension
			if (par != null && strLabel != null)
			{
				string extension = par.GetPropertyValue("VdmaExtension", Context, devData, Dictionary, blockType, blockIndex, "", ParameterList) as string;
				if (!string.IsNullOrEmpty(extension))
				{
					// Example: label "Pressure" with extension "P1" becomes "Pressure (P1)".
					strLabel = $"{strLabel} ({extension})";
				}
			}
			attr = item.PropertyList.GetItemByName("Label");
			if (attr != null)
			{
				ElementPropertyMethod attm = attr as ElementPropertyMethod;
				if (attm != null)
				{
					// A method label is used only when its function exists in the context's
					// namespace; otherwise the earlier label stays.
					if (DtmMethodsBase.GetFunctionsByNamespace(Context.FunctionNameSpace).IsFunctionAvailable(attm.Function))
					{
						strLabel = attr.GetValue(Context, devData, Dictionary, blockType, blockIndex, ParameterList) as string;
					}
				}
				else
				{
					ElementPropertyConst attc = attr as ElementPropertyConst;
					if (attc != null)
					{
						strLabel = attc.ConstValue;
					}
				}
			}

			ElementPropertyConst Numeration = item.PropertyList.GetItemByName("Numeration") as ElementPropertyConst;
			if (Numeration != null)
			{
				// Example: Numeration "3" and label "Pressure" give "(3)  Pressure", with two
				// spaces.
				strLabel = "(" + Numeration.ConstValue + ")  " + strLabel;
			}
			return strLabel;
		}
	}
}
