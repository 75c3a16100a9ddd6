// Stand-in for a platform's renderers and touch input: draws the screen as text lines and acts like a finger.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace TextPlatform
{
	public static partial class Platform
	{
		static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

		static async Task Do(string line)
		{
			try { await Command(line.Trim()); }
			catch (Exception e) { Say("error: " + Message(e)); }
		}

		static Task Command(string line)
		{
			var words = line.Split(' ', 2);
			var rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "":
				case "show": break;
				case "open": return Open(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
				case "type": Type(rest.Split(' ')); break;
				case "set": Set(rest.Split(' ', 2)); break;
				case "tap": Tap(rest); break;
				case "item": Item(int.Parse(rest, invariant)); break;
				case "tab": Tab(rest); break;
				case "back": return App.NavigationProxy.ModalStack.Count > 0 ? App.MainPage.Navigation.PopModalAsync() : App.MainPage.Navigation.PopAsync();
				case "wait": return Task.Delay(TimeSpan.FromSeconds(double.Parse(rest, invariant)));
				default: throw new ArgumentException("unknown command: " + words[0]);
			}
			return Task.CompletedTask;
		}

		static Task Open(string[] names)
		{
			var shown = New(names[0]);
			if (names.Length > 1)
				((BindableObject)shown).BindingContext = New(names[1]);
			var page = shown as Page ?? new ContentPage { Title = names[0], Content = (View)shown };
			return App.MainPage.Navigation.PushAsync(page);
		}

		static object New(string name)
		{
			var assembly = AppDomain.CurrentDomain.GetAssemblies().First(a => a.GetName().Name == "qrcode");
			var type = assembly.GetType("qrcode." + name) ?? throw new ArgumentException("no class qrcode." + name);
			return Activator.CreateInstance(type);
		}

		static void Type(string[] words)
		{
			for (var n = words.Length; n > 0; n--)
				if (Find<InputView>(string.Join(" ", words.Take(n)), i => i.Placeholder).FirstOrDefault() is InputView field)
				{
					field.Text = string.Join(" ", words.Skip(n));
					return;
				}
			throw new ArgumentException("no field " + string.Join(" ", words));
		}

		static void Set(string[] words)
		{
			var picker = Find<View>(words[0], v => null).FirstOrDefault() ?? throw new ArgumentException("no picker " + words[0]);
			if (picker is DatePicker date)
				date.Date = DateTime.ParseExact(words[1], "dd/MM/yyyy", invariant);
			else if (picker is TimePicker time)
				time.Time = TimeSpan.ParseExact(words[1], @"hh\:mm", invariant);
			else
				throw new ArgumentException(words[0] + " is no date or time picker");
		}

		static void Tap(string target)
		{
			if (Find<Button>(target, b => b.Text).FirstOrDefault() is IButtonController button)
			{
				if (!((Button)button).IsEnabled)
					throw new InvalidOperationException(target + " is disabled");
				button.SendPressed();
				button.SendReleased();
				button.SendClicked();
				return;
			}
			foreach (var found in Find<Element>(target, e => (e as Label)?.Text))
				for (var e = found; e != null; e = e.Parent)
					if (e is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer tap)
					{
						tap.SendTapped(view);
						return;
					}
			throw new ArgumentException("nothing to tap: " + target);
		}

		static void Item(int index)
		{
			var list = Walk(ShownContent()).OfType<ListView>().FirstOrDefault() ?? throw new InvalidOperationException("no list on screen");
			if (index < 0 || index >= Rows(list).Count())
				throw new ArgumentException("no row " + index);
			list.NotifyRowTapped(index, null);
		}

		static void Tab(string title)
		{
			var page = Resolve(TopPage());
			IList<Page> children = page is TabbedPage tabs ? tabs.Children : page is CarouselPage steps ? steps.Children.ToList<Page>() : throw new InvalidOperationException("no tabs on screen");
			var child = children.FirstOrDefault(c => c.Title == title)
				?? (int.TryParse(title, out var i) && i >= 0 && i < children.Count ? children[i] : throw new ArgumentException("no tab " + title));
			if (page is TabbedPage t)
				t.CurrentPage = child;
			else
				((CarouselPage)page).CurrentPage = (ContentPage)child;
		}

		static IEnumerable<T> Find<T>(string key, Func<T, string> text) where T : Element
		{
			var shown = Walk(ShownContent()).ToList();
			var named = shown.Select(e => NameScope.GetNameScope(e)?.FindByName(key)).Where(o => o != null).ToList();
			return shown.OfType<T>().Where(e => named.Contains(e) || text(e) == key);
		}

		static Page TopPage() => App.NavigationProxy.ModalStack.LastOrDefault() ?? App.MainPage;

		static Page Resolve(Page page) => page is NavigationPage n ? Resolve(n.CurrentPage) : page;

		static Page ShownContent()
		{
			var page = Resolve(TopPage());
			while (page is TabbedPage || page is CarouselPage)
				page = Resolve(page is TabbedPage t ? t.CurrentPage : ((CarouselPage)page).CurrentPage);
			return page;
		}

		static IEnumerable<Element> Kids(Element e) => e switch
		{
			ListView l => Rows(l),
			ViewCell c => c.View == null ? Enumerable.Empty<Element>() : new[] { c.View },
			_ => ((IElementController)e).LogicalChildren,
		};

		static IEnumerable<Cell> Rows(ListView list)
		{
			// A grouped list yields no rows, so item, tap, type and drawing see nothing inside it;
			// on a device a grouped ListView still shows its groups and their rows.
			if (list.IsGroupingEnabled)
				yield break;
			var rows = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
			for (var i = 0; i < rows.Count; i++)
				yield return rows[i];
		}

		static IEnumerable<Element> Walk(Element e)
		{
			if (e == null || e is VisualElement v && !v.IsVisible)
				yield break;
			yield return e;
			foreach (var kid in Kids(e).ToList())
				foreach (var d in Walk(kid))
					yield return d;
		}

		static void EnableOne(Element e)
		{
			if (e is VisualElement v && !v.IsPlatformEnabled)
			{
				if (v is ScrollView scroll)
					scroll.ScrollToRequested += (s, r) => Post(() =>
					{
						// The scroll is applied at once and reported finished, ignoring the
						// request's animate flag; on a device the renderer scrolls the native view
						// and animates when asked.
						var to = r.Mode == ScrollToMode.Element ? scroll.GetScrollPositionForElement((VisualElement)r.Element, r.Position) : new Point(r.ScrollX, r.ScrollY);
						scroll.SetScrolledPosition(to.X, to.Y);
						scroll.SendScrollFinished();
					});
				v.IsPlatformEnabled = true;
			}
		}

		static void Enable(Element e)
		{
			if (e == null)
				return;
			EnableOne(e);
			foreach (var kid in Kids(e).ToList())
				Enable(kid);
		}

		static string Draw()
		{
			var top = TopPage();
			Enable(top);
			if (top.Bounds != new Rectangle(Point.Zero, ScreenSize))
				top.Layout(new Rectangle(Point.Zero, ScreenSize));
			var page = Resolve(top);
			var lines = new List<string> { $"== {page.Title} ({page.GetType().Name})" };
			while (page is TabbedPage || page is CarouselPage)
			{
				if (page is TabbedPage tabs)
				{
					lines.Add("tabs: " + string.Join(" ", tabs.Children.Select((c, i) => c == tabs.CurrentPage ? $"[{c.Title ?? i.ToString()}]" : c.Title ?? i.ToString())));
					page = Resolve(tabs.CurrentPage);
				}
				else
				{
					var steps = (CarouselPage)page;
					lines.Add($"step {steps.Children.IndexOf(steps.CurrentPage) + 1}/{steps.Children.Count}");
					page = Resolve(steps.CurrentPage);
				}
			}
			Draw(page, lines);
			return string.Join("", lines.Select(l => l + "\n"));
		}

		static void Draw(Element e, List<string> lines)
		{
			if (e is VisualElement v && !v.IsVisible)
				return;
			if (e is ListView list)
			{
				var n = 0;
				foreach (var row in Rows(list))
				{
					Enable(row);
					var texts = new List<string>();
					Draw(row, texts);
					lines.Add($"#{n++} {string.Join(" | ", texts)}");
				}
				return;
			}
			var text = Show(e);
			if (text == null)
				foreach (var kid in Kids(e).ToList())
					Draw(kid, lines);
			else if (text.Length > 0)
				lines.Add(text);
		}

		static string Show(Element e) => e switch
		{
			Label l => l.FormattedText?.ToString() ?? l.Text ?? "",
			Entry x when x.IsPassword => $"[{x.Placeholder}: {new string('•', x.Text?.Length ?? 0)}]",
			InputView x => $"[{x.Placeholder}: {x.Text}]",
			Button b => $"({b.Text})",
			DatePicker d => $"<{d.Date.ToString("dd/MM/yyyy", invariant)}>",
			TimePicker t => $"<{t.Time.ToString(@"hh\:mm", invariant)}>",
			Picker p => $"<{p.SelectedItem ?? p.Title}>",
			Image i => i.Source == null ? "" : "image: " + i.Source switch
			{
				FileImageSource f => f.File,
				UriImageSource u => u.Uri?.ToString(),
				FontImageSource f => f.Glyph,
				_ => "stream",
			},
			ImageCell c => string.Join(" | ", new[] { c.ImageSource is FileImageSource f ? "image: " + f.File : null, c.Text, c.Detail }.Where(s => !string.IsNullOrEmpty(s))),
			TextCell c => string.Join(" | ", new[] { c.Text, c.Detail }.Where(s => !string.IsNullOrEmpty(s))),
			View q when q.GetType().Name == "ZXingBarcodeImageView" => "qr: " + q.GetType().GetProperty("BarcodeValue")?.GetValue(q) + On(q.BackgroundColor),
			_ => null,
		};

		static string On(Color color)
		{
			if (color.IsDefault || color.A == 0)
				return "";
			var name = typeof(Color).GetFields(BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault(f => f.FieldType == typeof(Color) && (Color)f.GetValue(null) == color)?.Name;
			return " on " + (name ?? color.ToHex());
		}
	}
}
