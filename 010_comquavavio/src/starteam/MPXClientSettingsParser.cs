/*
 * Reads an XML settings file in one forward pass and checks a fixed nesting: StarTeam at depth 0,
 * StarTeamMPXClient or QuavavioMPXClient at depth 1, ServerProfiles at 2, ServerProfile at 3, and
 * inside each profile a ServerDescription followed by an MPXProfileName at depth 4. Text inside
 * the open depth-4 element is gathered in a buffer and trimmed when that element closes. When a
 * ServerProfile closes with both values present, the pair goes to the subclass through loadProfile
 * and both values are reset for the next profile. Misplaced or missing elements raise a
 * RuntimeException with a formatted resource message.
 */
namespace com.quavavio.starteam
{
	
	internal abstract class MPXClientSettingsParser
	{
		
		protected internal MPXClientSettingsParser()
		{
		}
		
		public virtual void  parse(java.io.File file)
		{
			System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(file.getPath());
			// With no resolver the reader does not fetch external DTDs or entities named in the
			// file.
			reader.XmlResolver = null;
			// Whitespace-only nodes are dropped, so indentation between elements never lands in
			// the text buffer.
			reader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
			// Non-null only while a depth-4 element is open and its value is not yet stored; Text
			// nodes are appended only in that state.
			System.Text.StringBuilder textBuffer = null;
			System.String serverDescription = null;
			System.String profileName = null;
			
			bool bReadServerDescription = false;
			bool bReadProfileName = false;
			
			while (reader.Read())
			{
				if (reader.NodeType.Equals(System.Xml.XmlNodeType.Element))
				{
					System.String name = reader.Name;
					int depth = reader.Depth;
					// At depth 4, which child is expected is decided by which value is still null:
					// the first child must be ServerDescription, the second MPXProfileName, and
					// any third child throws.
					if (depth == 4)
					{
						if (serverDescription == null)
						{
							if (!System.String.Equals(name, "ServerDescription"))
								expected("ServerDescription", name);
							textBuffer = new System.Text.StringBuilder();
							bReadServerDescription = true;
							// An empty element such as <ServerDescription/> produces no EndElement
							// node, so the value is stored as an empty string here and the buffer
							// is dropped.
							if (reader.IsEmptyElement)
							{
								serverDescription = "";
								textBuffer = null;
							}
						}
						else if (profileName == null)
						{
							if (!System.String.Equals(name, "MPXProfileName"))
								expected("MPXProfileName", name);
							textBuffer = new System.Text.StringBuilder();
							bReadProfileName = true;
						}
						else
						{
							
							System.Object[] arguments = new System.Object[]{"ServerProfile", name};
							System.String strHopper = ResIDs.STARTEAM_XML_UNEXPECTED_ENDING_TAG_FMT;
							throw new java.lang.RuntimeException(Res.formatKey(strHopper, arguments));
						}
					}
					else if (depth == 3)
					{
						if (!System.String.Equals(name, "ServerProfile"))
							expected("ServerProfile", name);
					}
					else if (depth == 2)
					{
						if (!System.String.Equals(name, "ServerProfiles"))
							expected("ServerProfiles", name);
					}
					else if (depth == 1)
					{
						if (!System.String.Equals(name, "StarTeamMPXClient") && !System.String.Equals(name, "QuavavioMPXClient"))
							expected("StarTeamMPXClient", reader.Name);
					}
					else if (depth == 0)
					{
						if (!System.String.Equals(name, "StarTeam"))
							expected("StarTeam", reader.Name);
					}
					else
					{
						
						// Anything at depth 5 or deeper is rejected with the sub-element message.
						System.Object[] arguments = new System.Object[]{name};
						System.String strHopper = ResIDs.SUB_ELEMENT_NOT_ALLOWED_FMT;
						throw new java.lang.RuntimeException(Res.formatKey(strHopper, arguments));
					}
				}
				else if (reader.NodeType.Equals(System.Xml.XmlNodeType.EndElement))
				{
					System.String name = reader.Name;
					int depth = reader.Depth;
					if (depth == 4)
					{
						if (System.String.Equals(name, "ServerDescription"))
						{
							// A null buffer means the value was already stored by the
							// empty-element branch.
							if (textBuffer != null)
							{
								// For example, the text "  Main  \n" is stored as "Main".
								serverDescription = textBuffer.ToString().Trim();
								textBuffer = null;
							}
						}
						else if (System.String.Equals(name, "MPXProfileName"))
						{
							if (textBuffer != null)
							{
								profileName = textBuffer.ToString().Trim();
								textBuffer = null;
							}
						}
					}
					else if (depth == 3 && System.String.Equals(name, "ServerProfile"))
					{
						// The profile is complete only if both depth-4 values were seen; the
						// missing one is named in the message.
						if (serverDescription == null)
						{
							System.Object[] arguments = new System.Object[]{"ServerDescription", "ServerProfile"};
							
							System.String strHopper = ResIDs.STARTEAM_XML_MISSING_TAG_FMT;
							throw new java.lang.RuntimeException(Res.formatKey(strHopper, arguments));
						}
						
						if (profileName == null)
						{
							System.Object[] arguments = new System.Object[]{"MPXProfileName", "ServerProfile"};
							System.String strHopper = ResIDs.STARTEAM_XML_MISSING_TAG_FMT;
							throw new java.lang.RuntimeException(Res.formatKey(strHopper, arguments));
						}
						
						// Both values are cleared after the call, so the next ServerProfile starts
						// again by expecting ServerDescription.
						loadProfile(serverDescription, profileName);
						serverDescription = null;
						profileName = null;
					}
				}
				else if (reader.NodeType.Equals(System.Xml.XmlNodeType.Text) && textBuffer != null)
				{
					// Appending joins text that the reader splits into several Text nodes, for
					// example around a comment.
					textBuffer.Append(reader.Value);
				}
			}
			reader.Close();
		}
		/// <summary>
		/// Never returns normally: it always throws, which is what stops parsing at the first wrong
		/// element.
		/// </summary>
		private void  expected(System.String elt, System.String got)
		{
			System.Object[] arguments = new System.Object[]{elt, got};
			
			System.String strHopper = ResIDs.STARTEAM_XML_EXPECTED_BEGINNING_TAG_FMT;
			throw new java.lang.RuntimeException(Res.formatKey(strHopper, arguments));
		}
		/// <summary>
		/// Called once per complete ServerProfile, in document order, with trimmed values; the
		/// description may be empty.
		/// </summary>
		protected internal abstract void  loadProfile(System.String strDescription, System.String strProfileName);
	}
}
