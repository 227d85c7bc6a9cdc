/*
 * Reads and edits a Link's comment and the pinning of its parent (source) and child (target)
 * endpoints. updateLink first asks linkChanged, which compares the comment and then each endpoint
 * through endpointChanged. Only when something differs does it apply the pin or unpin calls, set
 * the comment and call update once. The other static helpers turn a link or endpoint into display
 * text or an item history, using the link's view and server and SDKDisplayNames.
 */
using System;

namespace com.elrevia.starteam.gui.model
{
	using Item = com.quavavio.starteam.Item;
	using Link = com.quavavio.starteam.Link;
	using LinkEndpoint = com.quavavio.starteam.LinkEndpoint;
	using Server = com.quavavio.starteam.Server;
	using Type = com.quavavio.starteam.Type;
	using View = com.quavavio.starteam.View;

	public class LinkPropertiesModel
	{
		// Update a link's options.
		public static bool updateLink(Link link, string comment, bool sourceFloat, Item sourcePin, bool targetFloat, Item targetPin)
		{
			// When nothing differs the link is not touched and update is not called, so an
			// unchanged request never reaches the server.
			if (linkChanged(link, comment, sourceFloat, sourcePin, targetFloat, targetPin))
			{
				// Floating takes precedence over a pin. When the endpoint is not floating and
				// sourcePin is null, the current pin is left as it is.
				if (sourceFloat)
					link.unpinParent();
				else if (sourcePin != null)
					link.pinParent(sourcePin);

				if (targetFloat)
					link.unpinChild();
				else if (targetPin != null)
					link.pinChild(targetPin);

				link.setComment(comment);
				link.update();
				return true;
			}
			return false;
		}

		// See if any of the link options have changed.
		private static bool linkChanged(Link link, string comment, bool sourceFloat, Item sourcePin, bool targetFloat, Item targetPin)
		{
			if (!link.getComment().Equals(comment)) return true;
			if (endpointChanged(sourceFloat, sourcePin, link.getParentEndpoint())) return true;
			if (endpointChanged(targetFloat, targetPin, link.getChildEndpoint())) return true;
			return false;
		}

		private static bool endpointChanged(bool floating, Item pin, LinkEndpoint endPoint)
		{
			// A floating request counts as a change only if the endpoint is pinned now. A
			// non-floating request counts as a change if the endpoint is unpinned, or if a pin is
			// given whose object ID or dot notation differs. With pin null and the endpoint
			// already pinned, no change is reported.
			if (floating)
			{
				if (endPoint.isPinned()) return true;
			}
			else
			{
				if (!endPoint.isPinned()) return true;
				if (pin != null)
					if ((pin.getObjectID() != endPoint.getObjectID()) ||
						(!pin.getDotNotation().Equals(endPoint.getDotNotation()))) return true;
			}
			return false;
		}

		// Get the show pins history for an endpoint.
		public static Item[] getSourceHistory(Link link)
		{
			// The history is looked up by the endpoint's item ID and type, not by the object it is
			// pinned to.
			return link.getView().getHistoryForItemID(link.getParentEndpoint().getItemID(), link.getParentEndpoint().getType());
		}

		public static Item[] getTargetHistory(Link link)
		{
			return link.getView().getHistoryForItemID(link.getChildEndpoint().getItemID(), link.getChildEndpoint().getType());
		}

		public static string getSourceInfo(Link link, bool sourceFloat, Item sourcePin)
		{
			// Text is chosen in this order: the floating label, then the chosen pin's dot
			// notation, then the endpoint's current dot notation.
			if (sourceFloat) return Res.getString(ResIDs.LINK_PROPERTIES_FLOATING_VALUE);
			if (sourcePin != null) return sourcePin.getDotNotation();
			return link.getParentEndpoint().getDotNotation();
		}

		public static string getTargetInfo(Link link, bool targetFloat, Item targetPin)
		{
			if (targetFloat) return Res.getString(ResIDs.LINK_PROPERTIES_FLOATING_VALUE);
			if (targetPin != null) return targetPin.getDotNotation();
			return link.getChildEndpoint().getDotNotation();
		}

		public static string getViewName(Link link, LinkEndpoint point, bool refresh)
		{
			Server serv = link.getServer();

			return SDKDisplayNames.getViewName(serv, point.getViewID(), refresh);
		}

		public static string getFolderName(Link link, LinkEndpoint point, bool refresh)
		{
			Server serv = link.getServer();
			// The folder name comes from the folder type's catalog, keyed by the endpoint's folder
			// object ID. The refresh flag is passed through to that lookup.
			Type folderType = serv.typeForName(serv.getTypeNames().FOLDER);
			return SDKDisplayNames.getFromCatalog(point.getFolderObjectID(), folderType, refresh);
		}

		public static string getTypeName(LinkEndpoint point)
		{
			return SDKDisplayNames.getTypeDisplayName(point.getType());
		}

		public static string getItemDescriptor(Link link, LinkEndpoint point)
		{
			return SDKDisplayNames.getItemPrimaryDescriptor(link.getView().getDisembodiedItem(point.getItemID(), point.getType()));
		}
	}
}
