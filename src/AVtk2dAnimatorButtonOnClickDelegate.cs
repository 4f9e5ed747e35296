/*
 * Declares the click callback for an AVtk2dAnimatorButton: sender and event args.
 */
using System;

public delegate void AVtk2dAnimatorButtonOnClickDelegate(AVtk2dAnimatorButton sender, EventArgs e);
