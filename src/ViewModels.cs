using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace qrcode
{
	public class PostsViewModel
	{
		public List<Post> PostsList => SampleData.Posts;

		public Post MainNews => PostsList[0];
	}

	public class ArticleViewModel
	{
		public ArticleViewModel(Post post)
		{
			Post = post;
		}

		public Post Post { get; }
	}

	public class SamplesViewModel
	{
		/// <summary>
		/// The pages hand in their navigation; the lists push through their own tap handlers, so it is not kept.
		/// </summary>
		public SamplesViewModel(INavigation navigation)
		{
		}

		public List<SampleCategory> SamplesCategories => SampleData.Categories;
	}

	public class RecentChatViewModel
	{
		public RecentChatViewModel(List<ChatMessage> messages)
		{
			Messages = messages;
		}

		public List<ChatMessage> Messages { get; }
	}

	public class SocialViewModel
	{
		public List<SocialImage> Images => SampleData.SocialImages;

		public List<Friend> Friends => SampleData.Friends;
	}

	/// <summary>
	/// Gives each walkthrough step a command to go to the next step and one to close the walkthrough.
	/// </summary>
	public class WalkthroughViewModel
	{
		public WalkthroughViewModel(Func<Task> close, Func<Task> goToStep)
		{
			CloseCommand = new Command(async () => await close());
			NextStepCommand = new Command(async () => await goToStep());
		}

		public ICommand CloseCommand { get; }

		public ICommand NextStepCommand { get; }
	}
}
