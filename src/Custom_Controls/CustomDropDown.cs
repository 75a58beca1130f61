/*
 * Turns a flat button into a skinned drop-down: clicking it opens a ContextMenuStrip sized to the
 * button, and releasing the mouse on an item either checks that item or asks for its removal.
 * Items are added through AddMenuItem, and the button's text mirrors the checked item. The menu's
 * state is read back through SelectedMenuItemIndex and SelectedMenuItemTag. HasRemoveButton and
 * MouseHoverEnabled must be set before items are added, because they only shape items at creation.
 * CustomStripRenderer paints the items in skin colors, and CustomLabel and CustomTextBox apply
 * skin fonts and colors when their windows are created.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DPSApp2.Custom_Controls
{
  /// <summary>
  /// Carries the item whose image area was released, so SelectionRemoved handlers know which item
  /// to take out.
  /// </summary>
  class RemoveEventArgs : EventArgs
  {
    public ToolStripMenuItem RemovedMenuItem { get; set; }
  }

  delegate void RemovedEventHandler(object sender, RemoveEventArgs e);

  /// <summary>
  /// The menu stays open until the pointer leaves it or an item is released, because AutoClose is
  /// turned off in OnCreateControl.
  /// </summary>
  class CustomDropDown : Button
  {
    // fields
    private ContextMenuStrip fMenu = new ContextMenuStrip();
    /// <summary>
    /// Created on the first hover, then reused for every later hover, and disposed with the button.
    /// </summary>
    private ProfileInfoForm fProfileInfo;
    /// <summary>
    /// Read only in AddMenuItem, so items added before this is set get no close image and cannot
    /// raise SelectionRemoved.
    /// </summary>
    private bool fHasRemoveButton;
    /// <summary>
    /// Like the remove flag, this takes effect only for items added after it is set, because the
    /// hover handlers are attached at add time.
    /// </summary>
    private bool fMouseHoverEnabled;

    // events
    public event ChangedEventHandler SelectionChanged;

    protected virtual void OnSelectionChanged(EventArgs e)
    {
      if (SelectionChanged != null)
        SelectionChanged(this, e);
    }

    public event RemovedEventHandler SelectionRemoved;

    protected virtual void OnSelectionRemoved(RemoveEventArgs e)
    {
      if (SelectionRemoved != null)
        SelectionRemoved(this, e);
    }

    // properties
    public bool HasRemoveButton { get { return fHasRemoveButton; } set { fHasRemoveButton = value; } }
    public bool MouseHoverEnabled { get { return fMouseHoverEnabled; } set { fMouseHoverEnabled = value; } }

    /// <summary>
    /// Any exception from the skin lookups is swallowed, so every setting after the failing line is
    /// skipped. The menu width is copied from the button once, so a later resize of the button does
    /// not resize the menu.
    /// </summary>
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      try
      {
        this.Font = SkinManager.Instance.SkinFonts.DropDownFont;
        this.ForeColor = SkinManager.Instance.SkinFonts.DropDownFgColor;
        this.FlatStyle = FlatStyle.Flat;
        this.FlatAppearance.BorderSize = 0;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        this.BackgroundImage = SkinManager.Instance.DropDownBg;
        this.Image = SkinManager.Instance.DropDownIcon;
        this.TextAlign = ContentAlignment.MiddleLeft;
        this.ImageAlign = ContentAlignment.MiddleRight;

        fMenu.ShowCheckMargin = false;
        fMenu.ShowImageMargin = false;
        fMenu.RenderMode = ToolStripRenderMode.Professional;
        fMenu.Renderer = new CustomStripRenderer();
        fMenu.AutoSize = false;
        // With auto-close off, MenuMouseLeave and MenuItemMouseUp are the only places that close
        // the menu.
        fMenu.AutoClose = false;
        fMenu.MouseLeave += new EventHandler(MenuMouseLeave);
        fMenu.Width = this.Width;
      }
      catch (Exception) 
      {
      }
      
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);

      // Point (0, 0) is relative to the button, so the menu opens over the button's top-left
      // corner and covers it.
      fMenu.Show(this, new System.Drawing.Point(0, 0));
    }

    // public methods
    public void AddMenuItem(string caption, object tag = null)
    {
      // The caption serves as both the text and the Name key, so a second item with an existing
      // caption is ignored.
      if (!fMenu.Items.ContainsKey(caption))
      {
        ToolStripMenuItem item = new ToolStripMenuItem(caption);
        item.Name = caption;
        item.Tag = tag;
        item.AutoSize = false;
        // The item's right end is where the close image is drawn and where MenuItemMouseUp looks
        // for a remove click.
        item.Width = this.Width;
        if (HasRemoveButton)
          item.Image = SkinManager.Instance.CloseBtn;
        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        item.TextAlign = ContentAlignment.MiddleLeft;
        item.ImageAlign = ContentAlignment.MiddleRight;
        item.MouseUp += new MouseEventHandler(MenuItemMouseUp);
        if (MouseHoverEnabled)
        {
          item.MouseHover += new EventHandler(MenuItemMouseHover);
          item.MouseLeave += new EventHandler(MenuItemMouseLeave);
        }
        // The height uses the first item's height for every row. For example, three items 22
        // pixels high give 3 * 22 + 4 = 70.
        fMenu.Items.Add(item);
        fMenu.Height = fMenu.Items.Count * fMenu.Items[0].Height + 4;    // make the menu just high enough so all items fit
      }
    }

    private void MenuMouseLeave(object sender, EventArgs e)
    {
      fMenu.Close();
    }

    /// <summary>
    /// Does not raise SelectionChanged. An index outside the item range makes the Items indexer
    /// throw before anything is unchecked.
    /// </summary>
    public void SelectMenuItem(int idx)
    {
      this.Text = fMenu.Items[idx].Text;
      ClearAllSelections();
      (fMenu.Items[idx] as ToolStripMenuItem).Checked = true;
    }

    /// <summary>
    /// Sets the button text even when no item matches, which leaves every item unchecked. Every
    /// item whose text is equal gets checked.
    /// </summary>
    public void SelectMenuItem(string text)
    {
      this.Text = text;
      foreach (ToolStripMenuItem item in fMenu.Items)
      {
        item.Checked = (item.Text == text);
      }
    }

    /// <summary>
    /// Returns the index of the last checked item. It also returns 0 when nothing is checked, so
    /// that case reads the same as the first item being checked.
    /// </summary>
    public int SelectedMenuItemIndex()
    {
      int idx = 0;
      foreach (ToolStripMenuItem item in fMenu.Items)
      {
        if (item.Checked)
          idx = fMenu.Items.IndexOf(item);
      }
      return idx;
    }

    /// <summary>
    /// Returns null both when nothing is checked and when the checked item has no tag.
    /// </summary>
    public object SelectedMenuItemTag()
    {
      object tag = null;
      foreach (ToolStripMenuItem item in fMenu.Items)
      {
        if (item.Checked)
          tag = item.Tag;
      }
      return tag;
    }

    public int ItemCount()
    {
      return fMenu.Items.Count;
    }

    /// <summary>
    /// Items added straight to this live collection skip the sizing, the images and the handlers
    /// that AddMenuItem sets up.
    /// </summary>
    public ToolStripItemCollection MenuItems
    {
      get{ return fMenu.Items;}
    }

    /// <summary>
    /// Removes the items but leaves the menu height and the button text as they were.
    /// </summary>
    public void Clear()
    {
      fMenu.Items.Clear();
    }

    // private methods
    private void ClearAllSelections()
    {
      foreach (ToolStripMenuItem item in fMenu.Items)
      {
        item.Checked = false;
      }
    }

    /// <summary>
    /// The form is placed at the menu's right edge and 20 pixels above the pointer. A tag that is
    /// not a ProfileInfo sets only the name, so the description and image from the previous hover
    /// stay on the form.
    /// </summary>
    private void MenuItemMouseHover(object sender, EventArgs e)
    {
      ToolStripMenuItem item = sender as ToolStripMenuItem;

      if (fProfileInfo == null)
        fProfileInfo = new ProfileInfoForm();

      if (item.Tag is ProfileInfo)
      {
        ProfileInfo info = (ProfileInfo)item.Tag;
        fProfileInfo.ProfileName = info.ModelName;
        fProfileInfo.ProfileInfo = info.Description;
        fProfileInfo.ProfileImg = ProfileDb2Manager.Instance.ImageForName(info.ImageName);
      }
      else
      {
        fProfileInfo.ProfileName = item.Name;
      }

      fProfileInfo.Location = new Point(fMenu.Right, Control.MousePosition.Y - 20);
      fProfileInfo.Show();
    }

    private void MenuItemMouseLeave(object sender, EventArgs e)
    {
      if (fProfileInfo != null)
        fProfileInfo.Hide();
    }

    /// <summary>
    /// The remove area is a square at the item's right end, as wide as the item is high. For a 150
    /// by 22 item, a release at X 129 or more raises SelectionRemoved. The item is not removed
    /// here, so the handler has to remove it.
    /// </summary>
    private void MenuItemMouseUp(object sender, MouseEventArgs e)
    {
      ToolStripMenuItem item = sender as ToolStripMenuItem;

      if ((item.Image != null) && (e.Location.X > (item.Width - item.Height)))
      {
        RemoveEventArgs args = new RemoveEventArgs();
        args.RemovedMenuItem = item;
        OnSelectionRemoved(args);
      }
      else
      {
        this.Text = item.Text;      // this will prevent ugly transition because OS renders standard buttons in a themed way
        SelectMenuItem(item.Text);
        OnSelectionChanged(EventArgs.Empty);
      }
      fMenu.Close();
      
    }

    // The menu and the info form are this button's own windows.
    protected override void Dispose(bool disposing)
    {
      // The menu and the info form are disposed only on an explicit dispose, not from the
      // finalizer path.
      if (disposing)
      {
        fMenu.Dispose();
        if (fProfileInfo != null)
          fProfileInfo.Dispose();
      }
      base.Dispose(disposing);
    }

  }

  /// <summary>
  /// The brushes and font are static, so they take the skin values present when the class is first
  /// used and are shared by every menu. The BackColor assignments read the skin again on each
  /// paint.
  /// </summary>
  class CustomStripRenderer : ToolStripProfessionalRenderer
  {

    #region UI Colors and Fonts

    private static SolidBrush fFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownFgColor);
    private static SolidBrush fBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownBgColor);
    private static SolidBrush fSelFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedFgColor);
    private static SolidBrush fSelBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedBgColor);
    private static SolidBrush fHiliteBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownHiliteColor);
    private static Font fTextFont = SkinManager.Instance.SkinFonts.DropDownFont;

    #endregion


    /// <summary>
    /// A checked item wins over a hovered (Selected) one, and any other item gets the plain
    /// background.
    /// </summary>
    protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
    {
      base.OnRenderMenuItemBackground(e);

      ToolStripMenuItem item = e.Item as ToolStripMenuItem;
      Rectangle rc = new Rectangle(Point.Empty, item.Size);

      SolidBrush brsh;
      if (item.Checked)
      {
        brsh = fSelBgBrush;
        item.BackColor = SkinManager.Instance.SkinFonts.DropDownSelectedBgColor;
      }
      else if (item.Selected)
      {
        brsh = fHiliteBrush;
        item.BackColor = SkinManager.Instance.SkinFonts.DropDownHiliteColor;
      }
      else
      {
        brsh = fBgBrush;
        item.BackColor = SkinManager.Instance.SkinFonts.DropDownBgColor;
      }
      e.Graphics.FillRectangle(brsh, rc);

      if (item.Image != null)
      {
        // The image is centered in the right-hand square, matching the hit test in
        // MenuItemMouseUp. For a 22-pixel-high item with a 16-pixel image, it is drawn at y = 3
        // and x = Width - 22.
        Rectangle rc2 = new Rectangle(new Point(item.Width - item.Height, (item.Height - item.Image.Height) / 2), item.Image.Size);
        e.Graphics.DrawImageUnscaled(item.Image, rc2);
      }
    }

    /// <summary>
    /// The text is drawn 4 pixels from the left. Its vertical position centers the measured height,
    /// so a 22-pixel item with text 15 pixels high gets y = 3.5.
    /// </summary>
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      ToolStripMenuItem item = e.Item as ToolStripMenuItem;
      Rectangle rc = new Rectangle(Point.Empty, item.Size);

      SolidBrush brsh;
      if (item.Checked || item.Selected)
        brsh = fSelFgBrush;
      else
        brsh = fFgBrush;

      StringFormat format = new StringFormat();
      format.Alignment = StringAlignment.Center;      // this takes away the icon space in this custom renderer
      format.LineAlignment = StringAlignment.Center;
      System.Drawing.SizeF s = e.Graphics.MeasureString(item.Text, fTextFont, 200, format);

      e.Graphics.DrawString(item.Text, fTextFont, brsh, rc.X + 4, (rc.Height - s.Height) / 2 + rc.Y);
      format.Dispose();
    }

  }

  class CustomLabel : Label
  {
    /// <summary>
    /// Both overrides only pass through to the base label.
    /// </summary>
    public override ContentAlignment TextAlign
    {
      get
      {
        return base.TextAlign;
      }
      set
      {
        base.TextAlign = value;
      }
    }

    public override bool AutoSize
    {
      get
      {
        return base.AutoSize;
      }
      set
      {
        base.AutoSize = value;
      }
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      // Keeps the label's own font size and takes only the font family from the skin.
      this.Font = new Font(SkinManager.Instance.SkinFonts.LabelFont.FontFamily, this.Font.Size);
      this.BackColor = Color.Transparent;    
      this.ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
    }

  }

  class CustomTextBox : TextBox
  {
    protected override void OnCreateControl()
    {
      base.OnCreateControl();

      this.Font = SkinManager.Instance.SkinFonts.TextBoxFont;
      this.BackColor = SkinManager.Instance.SkinFonts.TextBoxBgColor;
      this.ForeColor = SkinManager.Instance.SkinFonts.TextBoxFgColor;
      this.BorderStyle = BorderStyle.None;

    }

    [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern IntPtr SendMessage(IntPtr hWnd,
        int Msg, int wParam, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string lParam);

    /// <summary>
    /// Reading Handle creates the window if it does not exist yet, so the text can be sent before
    /// the box is shown. The string is marshalled as UTF-16.
    /// </summary>
    public void SetCueBanner(string cueText)
    {
      SendMessage(this.Handle, 0x1501, 1, cueText);
    }
  }

}
