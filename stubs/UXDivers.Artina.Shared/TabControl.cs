// Stand-in for the UXDivers.Artina.Shared TabControl: a strip of tab headers drawn through a template, and the selected tab's content.
using System.Collections.Generic;
using Xamarin.Forms;

namespace UXDivers.Artina.Shared
{
	[ContentProperty(nameof(Content))]
	public class TabItem : BindableObject
	{
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text), typeof(string), typeof(TabItem), propertyChanged: (b, o, n) => ((TabItem)b).OnPropertyChanged(nameof(HasText)));

		public static readonly BindableProperty IconProperty =
			BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(TabItem), propertyChanged: (b, o, n) => ((TabItem)b).OnPropertyChanged(nameof(HasIcon)));

		public static readonly BindableProperty IconSelectedProperty =
			BindableProperty.Create(nameof(IconSelected), typeof(ImageSource), typeof(TabItem));

		public static readonly BindableProperty IsSelectedProperty =
			BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(TabItem), false);

		public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
		public ImageSource Icon { get { return (ImageSource)GetValue(IconProperty); } set { SetValue(IconProperty, value); } }
		public ImageSource IconSelected { get { return (ImageSource)GetValue(IconSelectedProperty); } set { SetValue(IconSelectedProperty, value); } }
		public bool IsSelected { get { return (bool)GetValue(IsSelectedProperty); } set { SetValue(IsSelectedProperty, value); } }
		public View Content { get; set; }

		public bool HasText => !string.IsNullOrEmpty(Text);
		public bool HasIcon => Icon != null;
	}

	[ContentProperty(nameof(TabItems))]
	public class TabControl : StackLayout
	{
		public static readonly BindableProperty TabItemTemplateProperty =
			BindableProperty.Create(nameof(TabItemTemplate), typeof(DataTemplate), typeof(TabControl), propertyChanged: (b, o, n) => ((TabControl)b).Refresh());

		readonly Grid strip = new Grid { ColumnSpacing = 0 };
		readonly ContentView body = new ContentView();

		public TabControl()
		{
			Spacing = 0;
			Children.Add(strip);
			Children.Add(body);
		}

		public IList<TabItem> TabItems { get; } = new List<TabItem>();

		public DataTemplate TabItemTemplate
		{
			get { return (DataTemplate)GetValue(TabItemTemplateProperty); }
			set { SetValue(TabItemTemplateProperty, value); }
		}

		public TabItem SelectedItem { get; private set; }

		public void Select(TabItem item)
		{
			foreach (var tab in TabItems)
				tab.IsSelected = tab == item;
			SelectedItem = item;
			body.Content = item?.Content;
		}

		void Refresh()
		{
			strip.Children.Clear();
			strip.ColumnDefinitions.Clear();
			if (TabItemTemplate == null)
				return;
			for (var i = 0; i < TabItems.Count; i++)
			{
				var item = TabItems[i];
				var header = (View)TabItemTemplate.CreateContent();
				header.BindingContext = item;
				header.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => Select(item)) });
				strip.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				strip.Children.Add(header, i, 0);
			}
			Select(SelectedItem ?? (TabItems.Count > 0 ? TabItems[0] : null));
		}
	}
}
