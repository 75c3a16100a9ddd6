/*
 * Plain data holders for the sample content and the sample menu. They have public setters and no
 * change notification, so a view bound to them does not refresh if a property is set after the
 * binding is made.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace qrcode
{
	public class Post
	{
		public string Title { get; set; }
		public string Section { get; set; }
		public string Body { get; set; }
		public string When { get; set; }
		public string BackgroundImage { get; set; }
	}

	public class Product
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public double Price { get; set; }
		public string Image { get; set; }
	}

	public class ChatMessage
	{
		public string From { get; set; }
		public string Avatar { get; set; }
		public string Message { get; set; }
		public string When { get; set; }
	}

	public class Friend
	{
		public string Name { get; set; }
		public string Avatar { get; set; }
		public string Status { get; set; }
	}

	public class SocialImage
	{
		public string ImageName { get; set; }
	}

	public class Sample
	{
		public string Name { get; set; }
		/// <summary>
		/// SampleData's Sample helper only lets Page subclasses in, but this setter itself accepts
		/// any Type.
		/// </summary>
		public Type PageType { get; set; }
		public bool IsModal { get; set; }
	}

	public class SampleCategory
	{
		public string Name { get; set; }
		public string Icon { get; set; }
		public Color BackgroundColor { get; set; }
		public List<Sample> SamplesList { get; set; }
	}
}
