/*
 * Edits a list of users held in an item property as an array of user IDs. The outer control
 * forwards binding and saving to the nested UserListControl, a ListBox with Add and Remove buttons
 * laid out by constraint strings. Add opens a chooser dialog seeded with listed and unlisted users
 * and replaces the list on OK; Remove drops the selected entry. Each edit sends the new entry
 * count to the workflow listener under the property named through setLengthPropertyAtt, and
 * updateUsers compares the list with its baseline and, when asked, writes the IDs back to the
 * item.
 */
namespace com.elrevia.starteam.gui
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public partial class CustomUserListControl : CustomControl
	{
	  private const string EMPTY = "";

	  /// <summary>
	  /// Name of the property whose value is reported as the entry count after each add or remove;
	  /// empty until setLengthPropertyAtt sets it.
	  /// </summary>
	  private string m_countProperty;

	  public CustomUserListControl( Item it )
		{
		  m_countProperty = EMPTY;
		  setControl( new UserListControl( this, it) );
		}

	  /// <summary>
	  /// Forwards on every call, whether initial or not.
	  /// </summary>
	  public override void setControlValue(  Item it,
			bool init )
		{
		  ((UserListControl)getControl()).setNewItem( it);
		}

	  public override bool doUpdateOfValue(  Item it,
			bool doChange )
		{
		  return ( ( UserListControl ) getControl() ).updateUsers( doChange );
		}

	  public override void setLengthPropertyAtt( string val )
		{
		  m_countProperty = val;
		}

	  public partial class UserListControl :  System.Windows.Forms.UserControl
		{
		  private CustomUserListControl m_owner;
		  private Item m_item;
		  private Server m_server;
		  private PropertyEnums m_enums;
		  private User[] m_allUsers;
		  private FormLayoutEngine engine;

		  /// <summary>
		  /// Baseline entries that updateUsers compares the ListBox against.
		  /// </summary>
		  private java.util.Vector m_initial;
		  private java.util.Vector m_new;
		  private java.util.Vector m_remove;

		  private System.Windows.Forms.ListBox userList;
		  private System.Windows.Forms.Button addButton;
		  private System.Windows.Forms.Button removeButton;

		  public UserListControl( CustomUserListControl owner, Item it)
			{
			  m_owner = owner;
			  engine = null;
			  m_initial = new java.util.Vector();
			  m_new = new java.util.Vector();
			  m_remove = new java.util.Vector();


			  m_item = it;
			  m_enums = it.getServer().getPropertyEnums();

			  InitializeComponent();
			  // The largestLength result is used as a control name, so the ListBox ends six pixels
			  // left of that control; lineUp supplies the constraint text that aligns both buttons
			  // on the left.
			  String maxbuttonwidth = UIUtils.largestLength( new System.Windows.Forms.Control[] { addButton, removeButton } );
			  String lineup = UIUtils.lineUp( new System.Windows.Forms.Control[] { addButton, removeButton }, "left" );
			  engine = layoutControl( this,
				"userList.top=form.top, userList.left=form.left, userList.bottom=form.bottom, addButton.top=form.top, addButton.right=form.right, " +
				lineup + ", " +
				"removeButton.top=addButton.bottom+6, userList.right=" + maxbuttonwidth + ".left-6"
				);

			  TabOrder.setTabOrder( "userList, addButton, removeButton", this );

			  userList.SelectedIndexChanged += new System.EventHandler( userList_SelectionChanged );
			  addButton.Click += new System.EventHandler( addButton_Click );
			  removeButton.Click += new System.EventHandler( removeButton_Click );

			}

	  private FormLayoutEngine layoutControl( System.Windows.Forms.Control control, string constraints )
		{
		  FormLayoutEngine engine = new FormLayoutEngine();
		  engine.setConstraints( constraints );
		  engine.SetEnabled( control, true );
		  return engine;
		}

	  /// <summary>
	  /// Order is ignored: with baseline {A, B}, a list of {B, A} gives false while {A} gives true.
	  /// With doChange the IDs are written in list order even when nothing changed, under the
	  /// owner's m_propertyName if the item type has that property.
	  /// </summary>
	  public bool updateUsers( bool doChange)
		{
		  bool hasBeenChanged = false;
		  for( int i = 0; i < m_initial.size(); i++ )
			{
			  Resource res = ( Resource ) m_initial.elementAt( i );

			  // Entries match by Resource.Equals, which needs both name and ID to agree.
			  if( ! userList.Items.Contains( res ) )
				{
				  hasBeenChanged = true;
				}
			}
		  for( int i = 0; i < userList.Items.Count; i++ )
			{
			  Resource res = ( Resource ) userList.Items[ i ];
			  if( ! m_initial.contains(res ) )
				{
				  hasBeenChanged = true;
				}
			}
		  if( doChange )
			{

			  int[] list = new int[ userList.Items.Count ];
			  for( int i = 0; i < userList.Items.Count; i++ )
				{
				  Resource res = ( Resource ) userList.Items[ i ];
				  list[ i ] = res.getID();
				}
			  com.quavavio.starteam.Property prop = m_item.getType().propertyForName(m_owner.m_propertyName);
			  if (prop != null )
				{
				  m_item.put(prop.getName(), list);
				}

			}
		  return hasBeenChanged;
		}

	  public virtual void userList_SelectionChanged( Object sender, System.EventArgs ea )
		{
		  // Remove is usable only while an entry is selected.
		  if( userList.SelectedIndex == -1 )
			{
			  removeButton.Enabled = false;
			}
		  else
			{
			  removeButton.Enabled = true;
			}
		}

	  public virtual void addButton_Click( Object sender, System.EventArgs ea )
		{
		  // The chooser is seeded with every known user minus those already listed as available,
		  // and the listed users, looked up by ID on the server, as selected.
		  java.util.Vector excludedUsers = new java.util.Vector();
		  for( int i = 0; i < m_allUsers.Length; i++ )
			{
			  excludedUsers.addElement( m_allUsers[ i ] );
			}
		  java.util.Vector includedUsers = new java.util.Vector();
		  User[] users = new User[ userList.Items.Count ];
		  for( int i = 0; i < userList.Items.Count; i++ )
			{
			  users[ i ] = m_server.getUser( ((Resource)userList.Items[ i ]).getID() );
			}
		  for( int i = 0; i < users.Length; i++ )
			{
			  includedUsers.addElement( users[ i ] );
			  excludedUsers.removeElement( users[ i ] );
			}
		  User[] newExcludeList = new User[ excludedUsers.size() ];
		  User[] newIncludeList = new User[ includedUsers.size() ];
		  excludedUsers.copyInto( newExcludeList );
		  includedUsers.copyInto( newIncludeList );

		  // The dialog is disposed after it closes, whether it was accepted or cancelled.
		  OkCancelDialog choose = new OkCancelDialog(
				Res.getString( ResIDs.CUSTOM_USER_LIST_SELECT_USERS_TITLE ) );

		  UserListChooser chooser = new UserListChooser();
		  chooser.initializeUsers( newExcludeList, newIncludeList );
		  chooser.setAllText( Res.getActionInfo( ResIDs.CUSTOM_USER_LIST_ALL_USERS_LABEL_ACTION ).getText() );
		  chooser.setSelectedText( Res.getActionInfo( ResIDs.CUSTOM_USER_LIST_SELECTED_USERS_LABEL_ACTION ).getText() );
		  chooser.setAddText( Res.getActionInfo( ResIDs.CUSTOM_USER_LIST_ADD_USER_ACTION ).getText() );
		  chooser.setRemoveText( Res.getActionInfo( ResIDs.CUSTOM_USER_LIST_REMOVE_USER_ACTION ).getText() );

		  choose.addCenterControl( chooser );
		  choose.ShowDialog( this);
		  if( choose.getIsOK() )
			{
			  User[] u = chooser.getModel().getSelectedUsers();
			  // On OK the list is rebuilt from the chooser's selection, replacing every earlier
			  // entry.
			  userList.Items.Clear();
			  for( int i = 0; i < u.Length; i++ )
				{
				  User usr = u[ i ];
				  Resource res = new Resource( this, usr.getName(), usr.getID() );
				  userList.Items.Add( res );
				}

			  if( m_owner.m_workflowListener != null && m_item != null )
				{
				  m_owner.m_workflowListener.propertyChanged( m_item.getType().propertyForName(m_owner.m_countProperty ), new java.lang.Integer( userList.Items.Count ) );
				}
			}
		  ( ( System.ComponentModel.Component) choose).Dispose();
		}

	  public virtual void removeButton_Click( Object sender, System.EventArgs ea )
		{

		  Resource res = ( Resource ) userList.SelectedItem ;
		  // With nothing selected the click does nothing.
		  if( res != null )
			{
			  userList.Items.Remove( res );
			  // Remove is disabled right after the entry goes.
			  removeButton.Enabled = false;

			  if( m_owner.m_workflowListener != null && m_item != null )
				{
				  m_owner.m_workflowListener.propertyChanged( m_item.getType().propertyForName(m_owner.m_countProperty), new java.lang.Integer( userList.Items.Count ) );
				}
			}
		}

	  /// <summary>
	  /// List entry pairing a user's name and ID; ToString supplies the name the ListBox shows, and
	  /// Equals lets lookups find entries by value.
	  /// </summary>
	  private class Resource
		{
		  private int m_id;
		  private string m_name;
		  private UserListControl m_list;

		  public Resource( UserListControl list, string name, int id )
			{
			  m_list = list;
			  m_name = name;
			  m_id = id;
			}

		  public virtual string getName()
			{
			  return m_name;
			}

		  public virtual int getID()
			{
			  return m_id;
			}

		  public override string ToString()
			{
			  return m_name;
			}

		  public override bool Equals( Object obj )
			{
			  if( obj is Resource )
				{
				  Resource other = ( Resource ) obj;
				  if( String.Equals( other.getName(), m_name ) && other.getID() == m_id )
					{
					  return true;
					}
				}
			  return false;
			}
		}
	  }

	}
}
