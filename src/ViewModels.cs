/*
 * Plain event payloads passed between EmailController and the views through Publish and OnEvent;
 * the classes without fields act as bare signals.
 */
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UniRx;
using DG.Tweening;
using Vuforia;
using TaldeTec;


public class DeleteAllEmaiLEvent {
}
public class GetAllEmailEvent {
	public List<EmailItemViewModel> Emails;
}
public class GetEmailAwardsEvent {
	public bool IsGetAll;
	public int EmailId;
	/// <summary>
	/// Invoked by EmailController with the claim result only on the single-mail path, not when
	/// IsGetAll is set.
	/// </summary>
	public System.Action<bool> Callback;
}
public class ReadEmailEvent {
	public int EmailId;
}
public class RefreshEmailDetailEvent {
	public bool Succeed;
}
public class RefreshEmailsEvent {
}
public class RefreshEmailViewEvent {
	public List<EmailItemViewModel> EmailItems;
	public bool IsCanGet;
}
public class RefreshMainEmailRedPointEvent {
}
