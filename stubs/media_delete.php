<?php // Stand-in for the bot hosting's media_delete.php: deletes the song.
$name = $argv[1] ?? '';
echo is_file(__DIR__ . "/media/$name") && unlink(__DIR__ . "/media/$name") ? "Deleted song $name\n" : "No such song: $name\n";
