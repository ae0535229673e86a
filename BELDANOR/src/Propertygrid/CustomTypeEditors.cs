/*
 * Provides custom editors for the Syncfusion PropertyGrid. One editor shows eight direction
 * checkboxes and stores their state as a string of '1' and '0' characters. Another is an editable
 * combo box. Four more pair a bound text box with an icon button. Every editor follows the same
 * call order: Create builds the controls and keeps them in fields, Attach connects them to the
 * PropertyItem's Value, and Detach drops the field references. Attach must therefore follow Create
 * on the same instance. Each editor asks the grid to handle only the Up and Down keys.
 */
using BELDANOR.Helper;
using Syncfusion.Windows.PropertyGrid.Internal;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.PropertyGrid;
namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Edits a string property as eight checkboxes placed around the empty centre cell of a 3×3
    /// grid, one for each direction clockwise from the top. The value is an eight-character string.
    /// It is read once when Attach runs and rebuilt in full whenever any box is checked or
    /// unchecked.
    /// </summary>
    public class CustomPinAngleEditor : ITypeEditor
    {

        /// <summary>
        /// One checkbox per direction; Create assigns all eight, and Detach sets them back to null.
        /// </summary>
        CheckBox checkboxTop;
        CheckBox checkbox45;
        CheckBox checkboxRight;
        CheckBox checkbox135;
        CheckBox checkboxBottom;
        CheckBox checkbox225;
        CheckBox checkboxLeft;
        CheckBox checkbox315;
        /// <summary>
        /// The item being edited. Checkbox_StateChanged writes the encoded string into its Value,
        /// so Attach must set it before any box can change.
        /// </summary>
        PropertyItem propertyItem;
        /// <summary>
        /// Create returns this panel as the editor's visual; it holds the eight boxes.
        /// </summary>
        System.Windows.Controls.Grid panel;//创建grid panel以正确排版9个选项框

        /// <summary>
        /// 将组件附加到拖放。
        /// </summary>
        /// <param name="property">出现的视觉Item.</param>
        /// <param name="info">属性依赖对象.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Stored first, because both LoadChecked and the change handler read this field.
            propertyItem = info;
            if (info.CanWrite)
            {
                // A null property value is treated as empty here.
                if (!string.IsNullOrEmpty(info.Value?.ToString()))
                {
                    string value = info.Value.ToString();
                }
            }
            // Create must already have run, since LoadChecked sets and subscribes to the checkbox
            // fields it builds.
            LoadChecked();
        }

        /// <summary>
        /// 此方法将根据propertyInfo创建控件
        /// </summary>
        /// <param name="propertyInfo">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
           
            #region 9个选项框对象初始化
            // Horizontal alignment follows the column: the middle column is centred, the right
            // column uses Left and the left column uses Right. This pulls every box toward the
            // empty middle cell.
            checkboxTop = new CheckBox();
            checkboxTop.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            checkboxTop.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkbox45 = new CheckBox();
            checkbox45.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            checkbox45.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkboxRight = new CheckBox();
            checkboxRight.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            checkboxRight.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkbox135 = new CheckBox();
            checkbox135.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            checkbox135.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkboxBottom = new CheckBox();
            checkboxBottom.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            checkboxBottom.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkbox225 = new CheckBox();
            checkbox225.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            checkbox225.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkboxLeft = new CheckBox();
            checkboxLeft.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            checkboxLeft.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            checkbox315 = new CheckBox();
            checkbox315.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            checkbox315.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            #endregion

            #region grid设置，让控件按照grid排列
            // A new Grid on each Create call; the previous panel is not reused.
            panel = new System.Windows.Controls.Grid();
            // Each pass adds one row and one column, giving three equal star-sized rows and
            // columns. The centre cell (row 1, column 1) gets no control.
            for (int i = 0; i < 3; i++)
            {
                // 添加三行三列
                panel.RowDefinitions.Add(new RowDefinition()); // 添加三行
                panel.ColumnDefinitions.Add(new ColumnDefinition()); // 添加三列
            }

            // 将按钮放置在第1行第2列的位置
            Grid.SetRow(checkboxTop, 0);
            // Placement clockwise from the top centre is Top (0,1), 45 (0,2), Right (1,2), 135
            // (2,2), Bottom (2,1), 225 (2,0), Left (1,0), 315 (0,0). This matches the character
            // order of the stored string.
            Grid.SetColumn(checkboxTop, 1);

            Grid.SetRow(checkbox45, 0);
            Grid.SetColumn(checkbox45, 2);

            Grid.SetRow(checkboxRight, 1);
            Grid.SetColumn(checkboxRight, 2);

            Grid.SetRow(checkbox135, 2);
            Grid.SetColumn(checkbox135, 2);

            Grid.SetRow(checkboxBottom, 2);
            Grid.SetColumn(checkboxBottom, 1);

            Grid.SetRow(checkbox225, 2);
            Grid.SetColumn(checkbox225, 0);

            Grid.SetRow(checkboxLeft, 1);
            Grid.SetColumn(checkboxLeft, 0);

            Grid.SetRow(checkbox315, 0);
            Grid.SetColumn(checkbox315, 0);


            // 创建面板并添加按钮

            panel.Children.Add(checkboxTop);
            // The order of adding differs from the string order. Only the Grid row and column
            // values decide where a box appears, so this order does not affect the encoding.
            panel.Children.Add(checkbox45);
            panel.Children.Add(checkboxRight);
            panel.Children.Add(checkbox135);
            panel.Children.Add(checkboxLeft);
            panel.Children.Add(checkbox225);
            panel.Children.Add(checkboxBottom);
            panel.Children.Add(checkbox315);

            #endregion


            // 返回配置好的容器
            return panel;
        }
        /// <summary>
        /// Rebuilds the whole value from the current boxes and writes it to the property. Example:
        /// with Top and Right checked and all others clear, the result is "10100000".
        /// </summary>
        private void Checkbox_StateChanged(object sender, RoutedEventArgs e)
        {
            // Each test uses == true, so a null (indeterminate) IsChecked produces '0'.
            string value = "";
            if (checkboxTop.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkbox45.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkboxRight.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkbox135.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkboxBottom.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkbox225.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkboxLeft.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            if (checkbox315.IsChecked == true)
            {
                value += "1";
            }
            else
            {
                value += "0";
            }
            // Each change writes a complete new string, so after any user toggle the property
            // holds exactly eight characters.
            propertyItem.Value = value;
        }
        /// <summary>
        /// Applies a stored value to the boxes and then wires the change handlers; it relies on
        /// Create and Attach having run first.
        /// </summary>
        private void LoadChecked()
        {
            // A null Value, or a ToString override that returns null, skips loading the state.
            if (this.propertyItem.Value?.ToString() != null)
            {

                string str = this.propertyItem.Value.ToString();
                // Only an exactly eight-character value is applied, one character per direction:
                // clockwise from Top, then 45, Right, 135, Bottom, 225, Left, 315. Any other
                // length leaves every box unchecked.
                if (str.Length == 8)
                {
                    // Only the character '1' checks a box. Any other character leaves that box
                    // unchecked, the state a new CheckBox starts in.
                    if (str[0] == '1')
                    {
                        checkboxTop.IsChecked = true;
                    }
                    if (str[1] == '1')
                    {
                        checkbox45.IsChecked = true;
                    }
                    if (str[2] == '1')
                    {
                        checkboxRight.IsChecked = true;
                    }
                    if (str[3] == '1')
                    {
                        checkbox135.IsChecked = true;
                    }
                    if (str[4] == '1')
                    {
                        checkboxBottom.IsChecked = true;
                    }
                    if (str[5] == '1')
                    {
                        checkbox225.IsChecked = true;
                    }
                    if (str[6] == '1')
                    {
                        checkboxLeft.IsChecked = true;
                    }
                    if (str[7] == '1')
                    {
                        checkbox315.IsChecked = true;
                    }
                }
            }

            // Handlers are subscribed only after the initial state is applied. Setting IsChecked
            // above therefore reaches no handler, so loading does not write the value back.
            this.checkboxTop.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxTop.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);

            this.checkbox45.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkbox45.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxRight.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxRight.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);

            this.checkbox135.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkbox135.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxLeft.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxLeft.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);

            this.checkbox225.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkbox225.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxBottom.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkboxBottom.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);

            this.checkbox315.Checked += new RoutedEventHandler(this.Checkbox_StateChanged);
            this.checkbox315.Unchecked += new RoutedEventHandler(this.Checkbox_StateChanged);
        }
        /// <summary>
        /// 此方法将根据propertyDecriptor创建控件
        /// </summary>
        /// <param name="propertyDescriptor">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {
            // Only the PropertyInfo overload builds controls; this one yields none.
            return null;
        }

        /// <summary>
        /// 在此方法中将创建的实例赋null
        /// </summary>
        /// <param name="property">出现的视觉项.</param>
        public void Detach(PropertyViewItem property)
        {
            // Drops the control references. Attach or LoadChecked must not run again until Create
            // has rebuilt them, or they would dereference null fields.
            panel = null;

            checkboxTop = null;
            checkbox45 = null;
            checkboxRight = null;
            checkbox135 = null;
            checkboxBottom = null;
            checkbox225 = null;
            checkboxLeft = null;
            checkbox315 = null;
        }

        /// <summary>
        /// 处理键盘事件
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>如果你想要处理propertygrid的对象<see cref="Key"/></returns>

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            
            // Returns true only for Up and Down, letting the grid handle those keys; every other
            // key stays with the editor.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }


    }










    /// <summary>
    /// Edits a property through an editable ComboBoxAdv with one fixed entry. Its selection is
    /// bound using the binding helper from BaseTypeEditor.
    /// </summary>
    public class ComboBoxEditor : BaseTypeEditor
    {
        /// <summary>
        /// Created by CreateEditor and cleared by Detach; Attach needs it to be non-null.
        /// </summary>
        ComboBoxAdv enumCombo;

        /// <summary>
        /// 这里就是加载后初始化自定义编辑器的属性
        /// </summary>
        /// <param name="property"></param>
        /// <param name="info"></param>
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // The binding comes from the base class and is set on SelectedItem, tying the selected
            // entry to the property.
            Binding binding = base.CreatePropertyInfoBinding(info,enumCombo);
            BindingOperations.SetBinding(enumCombo, Selector.SelectedItemProperty, binding);

            // Text is set separately so the editable box shows the current value even when it is
            // no list entry; a null Value shows as an empty string.
            enumCombo.Text = info.Value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// 属性加载的时候生成编辑器实例 通过属性类型判定是否是查询结果类型
        /// </summary>
        /// <param name="PropertyInfo"></param>
        /// <returns></returns>
        public override object Create(PropertyInfo PropertyInfo)
        {
            // Both Create overloads call CreateEditor with the property's type, so
            // reflection-based and descriptor-based properties get the same control.
            return this.CreateEditor(PropertyInfo.PropertyType);
        }

        /// <summary>
        /// 属性加载的时候生成编辑器实例 通过属性类型判定是否是查询结果类型
        /// </summary>
        /// <param name="PropertyDescriptor"></param>
        /// <returns></returns>
        public override object Create(PropertyDescriptor PropertyDescriptor)
        {
            return this.CreateEditor(PropertyDescriptor.PropertyType);
        }

        /// <summary>
        /// ★必要
        /// </summary>
        /// <param name="property"></param>
        public override void Detach(PropertyViewItem property)
        {
            // ItemsSource is cleared before Items. WPF only allows Items.Clear while ItemsSource
            // is null, so reversing these two lines would throw.
            this.enumCombo.ItemsSource = null;
            this.enumCombo.Items.Clear();
            this.enumCombo = null;
        }

        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Same key rule as the other editors: true for Up and Down, false for every other key.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }


        /// <summary>
        /// 根据类型名称 判定生成控件类型
        /// </summary>
        /// <returns></returns>
        private ComboBoxAdv CreateEditor(Type propertyType)
        {
            // Each call replaces the field with a new combo box, so Attach binds whichever control
            // the latest Create call produced.
            this.enumCombo = new ComboBoxAdv() { BorderThickness = new Thickness(0) }; ;

            // Editable, so the user can type text other than the single list entry.
            this.enumCombo.IsEditable = true;

            // Added through Items rather than ItemsSource; Detach clears both.
            this.enumCombo.Items.Add("Alice");

            return this.enumCombo;
        }      

    }

    /// <summary>
    /// Edits a property as a text box paired with a key icon button that moves focus into it. The
    /// text is bound directly to the PropertyItem's Value.
    /// </summary>
    public class CustomKeyEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;
        /// <summary>
        /// 将组件附加到拖放。
        /// </summary>
        /// <param name="property">出现的视觉Item.</param>
        /// <param name="info">属性依赖对象.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // 更新UI以反映属性值
            if (info.CanWrite)
            {
                // Two-way, so typed text is written back to Value. ValidatesOnExceptions and
                // ValidatesOnDataErrors turn conversion or setter exceptions and IDataErrorInfo
                // errors into validation errors on the text box, instead of letting them escape.
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
            else
            {
                // A property that cannot be written gets a disabled text box that still shows the
                // bound value.
                textBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// 此方法将根据propertyInfo创建控件
        /// </summary>
        /// <param name="propertyInfo">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            // Borderless and zero-margin so the text box fills the grid cell; NoWrap keeps the
            // value on one line.
            textBox = new TextBox()
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0)
            };//创建文本框
            // A fixed width of 20 and a transparent background keep the icon button small beside
            // the text.
            button = new ButtonAdv()
            {
                Margin = new Thickness(1),
                ToolTip = "Key",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0),//创建按钮
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal
            };
            // Clicking the button only moves keyboard focus into the text box.
            button.Click += Button_Click;
            // PropertygridIconSerializer supplies the icon template. The four text editors differ
            // mainly in this icon and the tooltip.
            button.IconTemplate = PropertygridIconSerializer.IconKey(12, 15);
            // 创建一个容器，将TextBox和按钮放在一起
            panel = new DockPanel();//创建排列容器

            // The button is added first and keeps DockPanel's default Left dock. LastChildFill
            // defaults to true, so the text box, added last, fills the remaining width whatever
            // its Dock value.
            panel.Children.Add(button);
            panel.Children.Add(textBox);//放置
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }

        /// <summary>
        /// 输出文本框，写单击事件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Focus returns false and does nothing when the text box cannot take focus, for
            // example when Attach has disabled it.
            textBox.Focus();
        }

        /// <summary>
        /// 此方法将根据propertyDecriptor创建控件
        /// </summary>
        /// <param name="propertyDescriptor">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {

            // Descriptor-based properties get no control from this editor.
            return null;
        }

        /// <summary>
        /// 在此方法中将创建的实例赋null
        /// </summary>
        /// <param name="property">出现的视觉项.</param>
        public void Detach(PropertyViewItem property)
        {
            // After this, a new Create call is needed before Attach, which dereferences textBox.
            panel = null;

            button = null;

            textBox = null;
        }

        /// <summary>
        /// 处理键盘事件
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>如果你想要处理propertygrid的对象<see cref="Key"/></returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // True only for Up and Down.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// The same text-box-and-button editor as CustomKeyEditor, differing only in its tooltip and
    /// counter icon.
    /// </summary>
    public class CustomCounterEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;
        /// <summary>
        /// 将组件附加到拖放。
        /// </summary>
        /// <param name="property">出现的视觉Item.</param>
        /// <param name="info">属性依赖对象.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // 更新UI以反映属性值
            if (info.CanWrite)
            {
                // Two-way for writable properties, so edits in the box flow back into Value.
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
            else
            {
                // Read-only properties disable the box; the binding still displays the value.
                textBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// 此方法将根据propertyInfo创建控件
        /// </summary>
        /// <param name="propertyInfo">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            textBox = new TextBox()
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0)
            };//创建文本框
            // Target-typed new creates a ButtonAdv, the declared type of the field.
            button = new()
            {
                Margin = new Thickness(1),
                ToolTip = "Counter",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0), // 创建按钮
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal

            };
            button.Click += Button_Click;
            // Only the icon and tooltip distinguish this editor from the other text editors.
            button.IconTemplate = PropertygridIconSerializer.IconCounter(12, 15);
            // 创建一个容器，将TextBox和按钮放在一起
            panel = new DockPanel();//创建排列容器
            // The button docks left at its fixed width; the text box, added last, fills the rest.
            panel.Children.Add(button);
            panel.Children.Add(textBox);//放置
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }

        /// <summary>
        /// 输出文本框，写单击事件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Focus moves into the text box only if it is enabled.
            textBox.Focus();
        }

        /// <summary>
        /// 此方法将根据propertyDecriptor创建控件
        /// </summary>
        /// <param name="propertyDescriptor">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {

            // No control for descriptor-based properties.
            return null;
        }

        /// <summary>
        /// 在此方法中将创建的实例赋null
        /// </summary>
        /// <param name="property">出现的视觉项.</param>
        public void Detach(PropertyViewItem property)
        {
            // Releases the controls; Attach needs a fresh Create before it runs again.
            panel = null;

            button = null;

            textBox = null;
        }

        /// <summary>
        /// 处理键盘事件
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>如果你想要处理propertygrid的对象<see cref="Key"/></returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up and Down return true; all other keys return false.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// The same text-box-and-button editor again, with a "Mark" tooltip and the mark icon.
    /// </summary>
    public class CustomMarkEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;
        /// <summary>
        /// 将组件附加到拖放。
        /// </summary>
        /// <param name="property">出现的视觉Item.</param>
        /// <param name="info">属性依赖对象.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // 更新UI以反映属性值
            if (info.CanWrite)
            {
                // Two-way binding with validation, so a value the property rejects shows as an
                // error on the box.
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
            else
            {
                // Disabled for properties that cannot be written.
                textBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// 此方法将根据propertyInfo创建控件
        /// </summary>
        /// <param name="propertyInfo">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            textBox = new TextBox()
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0)
            };//创建文本框
            // A small borderless icon button with a transparent background, docked beside the text
            // box.
            button = new()
            {
                Margin = new Thickness(1),
                ToolTip = "Mark",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0), // 创建按钮
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal

            };
            button.Click += Button_Click;
            // The mark icon template comes from PropertygridIconSerializer.
            button.IconTemplate = PropertygridIconSerializer.IconMark(12, 15);
            // 创建一个容器，将TextBox和按钮放在一起
            panel = new DockPanel();//创建排列容器
            // Order matters here: the text box must be the last child to fill the remaining space.
            panel.Children.Add(button);
            panel.Children.Add(textBox);//放置
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }

        /// <summary>
        /// 输出文本框，写单击事件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Puts the caret into the text box on button click.
            textBox.Focus();
        }

        /// <summary>
        /// 此方法将根据propertyDecriptor创建控件
        /// </summary>
        /// <param name="propertyDescriptor">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {

            // No control for descriptor-based properties.
            return null;
        }

        /// <summary>
        /// 在此方法中将创建的实例赋null
        /// </summary>
        /// <param name="property">出现的视觉项.</param>
        public void Detach(PropertyViewItem property)
        {
            // Drops the control references; Create must run again before the next Attach.
            panel = null;

            button = null;

            textBox = null;
        }

        /// <summary>
        /// 处理键盘事件
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>如果你想要处理propertygrid的对象<see cref="Key"/></returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Only Up and Down are passed to the grid.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }
    }
    /// <summary>
    /// The same text-box-and-button editor, with a "Label" tooltip and the label icon.
    /// </summary>
    public class CustomLabelEditor : ITypeEditor
    {
        DockPanel panel;
        ButtonAdv button;
        TextBox textBox;
        /// <summary>
        /// 将组件附加到拖放。
        /// </summary>
        /// <param name="property">出现的视觉Item.</param>
        /// <param name="info">属性依赖对象.</param>
        public void Attach(PropertyViewItem property, PropertyItem info)
        {
            // 更新UI以反映属性值
            if (info.CanWrite)
            {
                // Two-way binding so label edits update the property, with validation errors shown
                // on the box.
                Binding binding = new Binding("Value")
                {
                    Mode = BindingMode.TwoWay,
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
            else
            {
                // Read-only properties disable the box instead of relying on IsReadOnly.
                textBox.IsEnabled = false;
                Binding binding = new Binding("Value")
                {
                    Source = info,
                    ValidatesOnExceptions = true,
                    ValidatesOnDataErrors = true
                };
                BindingOperations.SetBinding(textBox, TextBox.TextProperty, binding);
            }
        }

        /// <summary>
        /// 此方法将根据propertyInfo创建控件
        /// </summary>
        /// <param name="propertyInfo">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyInfo propertyInfo)
        {
            // IsReadOnly is set to false, the TextBox default. Properties that cannot be written
            // are instead handled by disabling the box in Attach.
            textBox = new TextBox()
            {
                TextWrapping = TextWrapping.NoWrap,
                BorderThickness = new Thickness(0),
                IsReadOnly = false,
                VerticalAlignment = VerticalAlignment.Stretch,
                Margin = new Thickness(0)
            };//创建文本框
            // Icon button styled the same as in the other text editors.
            button = new()
            {
                Margin = new Thickness(1),
                ToolTip = "Label",
                Width = 20,
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center,
                BorderThickness = new Thickness(0), // 创建按钮
                Background = Brushes.Transparent,
                SizeMode = SizeMode.Normal

            };
            button.Click += Button_Click;
            // The label icon template comes from PropertygridIconSerializer.
            button.IconTemplate = PropertygridIconSerializer.IconLabel(12, 15);
            // 创建一个容器，将TextBox和按钮放在一起
            panel = new DockPanel();//创建排列容器
            // The button is added before the text box, so the text box, as last child, fills the
            // width left over.
            panel.Children.Add(button);
            panel.Children.Add(textBox);//放置
            DockPanel.SetDock(textBox, Dock.Right);
            return panel;
        }

        /// <summary>
        /// 输出文本框，写单击事件
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Clicking the button focuses the text box; this has no effect when the box is
            // disabled.
            textBox.Focus();
        }

        /// <summary>
        /// 此方法将根据propertyDecriptor创建控件
        /// </summary>
        /// <param name="propertyDescriptor">POCO对象.</param>
        /// <returns>返回获取控件.</returns>
        public object Create(PropertyDescriptor propertyDescriptor)
        {

            // No control for descriptor-based properties.
            return null;
        }

        /// <summary>
        /// 在此方法中将创建的实例赋null
        /// </summary>
        /// <param name="property">出现的视觉项.</param>
        public void Detach(PropertyViewItem property)
        {
            // Releases the controls; the next Attach needs a new Create first.
            panel = null;

            button = null;

            textBox = null;
        }

        /// <summary>
        /// 处理键盘事件
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>如果你想要处理propertygrid的对象<see cref="Key"/></returns>
        public bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // True for Up and Down, false for all other keys, as in every editor here.
            if (key == Key.Up || key == Key.Down)
                return true;
            else
                return false;
        }
    }



}
