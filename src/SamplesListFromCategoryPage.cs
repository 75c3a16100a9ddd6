/*
 * Lists a category's samples by Name, bound to its SamplesList. Tapping a row builds that sample's
 * page from its type and pushes it on the current navigation stack.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace qrcode
{
	/// <summary>
	/// Lists the samples of a category; a tapped sample opens its page, modally when the sample closes itself.
	/// </summary>
	public class SamplesListFromCategoryPage : ContentPage
	{
		public SamplesListFromCategoryPage(SampleCategory category)
		{
			Title = category.Name;
			BindingContext = category;
			var list = new ListView { ItemTemplate = new DataTemplate(typeof(TextCell)) };
			list.ItemTemplate.SetBinding(TextCell.TextProperty, "Name");
			// The list binds to the category set as BindingContext, so the category must expose
			// SamplesList.
			list.SetBinding(ListView.ItemsSourceProperty, "SamplesList");
			list.ItemTapped += OnItemTapped;
			Content = list;
		}

		public static Task NavigateToCategory(SampleCategory category, INavigation navigation)
		{
			return navigation.PushAsync(new SamplesListFromCategoryPage(category));
		}

		async void OnItemTapped(object sender, ItemTappedEventArgs e)
		{
			var sample = (Sample)e.Item;
			// Activator needs a public parameterless constructor on PageType, or this throws.
			var page = (Page)Activator.CreateInstance(sample.PageType);
			if (sample.IsModal)
				await Navigation.PushModalAsync(page);
			else
				await Navigation.PushAsync(page);
		}
	}
}
